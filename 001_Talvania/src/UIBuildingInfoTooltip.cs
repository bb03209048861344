/*
 * Shows the tooltip only for upgrade windows on buildings other than the main building. When
 * shown, it is colored green or red by whether the main building's level meets the required level,
 * and that level is its text.
 */
using UnityEngine;

public class UIBuildingInfoTooltip : UITooltip
{
    public void Setup(InfoWindowType windowType, PlaceableBuildingBase building, int requiredMainBuildingLevel)
    {
        ChangeVisibility(windowType, building);

        // Color and text are set only when the tooltip is visible.
        if (IsVisible)
        {
            // At the moment we are supporting only building upgrade windows
            SetupAditionalComponents(requiredMainBuildingLevel);
        }
    }

    private void SetupAditionalComponents(int requiredMainBuildingLevel)
    {
        SetupColor(requiredMainBuildingLevel);
        SetupText(requiredMainBuildingLevel);
    }

    private void SetupColor(int requiredMainBuildingLevel)
    {
        int playerMainBuildingLevel = MyTownManager.Instance.MainBuilding.BasicBuildingInfo.Level;

        // For example, a main building at level 3 gives green for requirement 3 and red for
        // requirement 4.
        bool buildingAvailable = playerMainBuildingLevel >= requiredMainBuildingLevel;
        ColorType colorType = buildingAvailable ? ColorType.Green : ColorType.Red;

        SetColor(colorType);
    }

    private void SetupText(int requiredMainBuildingLevel)
    {
        // The text is a single-element array holding the required level.
        string[] texts = new string[] { requiredMainBuildingLevel.ToString()};
        SetUpText(texts);
    }
    
    private void ChangeVisibility(InfoWindowType windowType, PlaceableBuildingBase building)
    {
        bool isMainBuilding = building == MyTownManager.Instance.MainBuilding;

        IsVisible = windowType == InfoWindowType.Upgrade && !isMainBuilding;
    }
}
