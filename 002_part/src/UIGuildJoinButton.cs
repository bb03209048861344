/*
 * Join button that is disabled for a player already in a guild, with a green or orange label
 * depending on whether joining is allowed.
 */
using UnityEngine;

public class UIGuildJoinButton : UIButtonBase 
{
	[SerializeField] UILabel label; 
	
	public void SetUp(bool canJoin, bool IsInAGuild)
	{
		IsEnabled = !IsInAGuild; 
		label.SetColor( canJoin? ColorType.MenuGreen: ColorType.MenuOrange);
		colorType = IsInAGuild? ColorType.MenuGray : ColorType.MenuGreen;
	}
}
