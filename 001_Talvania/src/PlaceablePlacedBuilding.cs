/// <summary>
/// A building of the player's town, built or under construction. Its wait (a construction or an
/// upgrade) can be skipped from its contextual bar.
/// </summary>
public abstract class PlaceablePlacedBuilding : PlaceablePlacedElement
{
	public bool IsUpgradeActive
	{
		get { return IsTimeGateActive && TimeGate.Type == TimeGateType.Upgrade; }
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		if (buttonType == UIWrapper.Instance.GetSkipButtonType())
		{
			PreEditionOperationValidator.ValidateSkipTimegate(this);
		}
	}
}
