/*
 * Button that shows the achievements pop-up when pressed, fetching it from the town UI's service
 * locator; the lookup yields null when that UI is absent.
 */
using UnityEngine;

public class UIAchievementButton : UIButtonBase 
{
    private UIAchievement AchievementPopUp
    {
        get 
        {
        
            return Locator.UIForMyTown != null && Locator.UIForMyTown != null  ? 
                Locator.UIForMyTown.ServiceLocator.GetService<UIAchievement>() : 
                null;
        }
    }
	protected override void OnButtonPressed ()
	{
		base.OnButtonPressed();
		AchievementPopUp.IsVisible = true;
	}
}
