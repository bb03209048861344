/// <summary>
/// Gives the shared UI wrapper this game's integer code for each contextual bar button kind, and
/// builds DragonContextualBarButtonData from such a code. The codes are fixed literals that use
/// each value from 0 to 15 exactly once, so no two button kinds share a code; keep them distinct
/// when adding or changing one.
/// </summary>
public class DragonUIWrapper : UIWrapper
{
	public override ContextualBarButtonData GetContextualBarButtonData (int contextualButtonType)
	{
		return new DragonContextualBarButtonData (contextualButtonType);
	}

	public override int GetCancelButtonType ()
	{
		return 3;
	}

	public override int GetSkipButtonType ()
	{
		return 2;
	}

	public override int GetInfoButtonType ()
	{
		return 0;
	}

	public override int GetUpgradeButtonType ()
	{
		return 1;
	}

	public override int GetCollectButtonType ()
	{
		return 4;
	}

	public override int GetSummonTroopsButtonType ()
	{
		return 7;
	}

	public override int GetBoostButtonType ()
	{
		return 8;
	}

	public override int GetBootCampButtonType ()
	{
		return 9;
	}

	public override int GetDragonDenButtonType ()
	{
		return 10;
	}

	public override int GetGuizmosButtonType ()
	{
		return 12;
	}

	public override int GetGuildOracleButtonType ()
	{
		return 11;
	}

	public override int GetBreedButtonType ()
	{
		return 5;
	}

	public override int GetEggHatchButtonType ()
	{
		return 6;
	}

	public override int GetRemoveStaticButtonType ()
	{
		return 13;
	}

	public override int GetRemoveMovingButtonType ()
	{
		return 14;
	}

	public override int GetSellDecorationButtonType ()
	{
		return 15;
	}
}
