/// <summary>
/// The stage a milestone is in: Acitve, Complete or Claimed.
/// </summary>
public enum MilestoneState
{
	Acitve,
	Complete,
	Claimed
}
