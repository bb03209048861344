/// <summary>
/// What an achievement's milestone panel shows: its progress, the claim button, or only text.
/// </summary>
public enum MilestoneInfoProgressType
{
	InProgress,
	Claim,
	OnlyText
}
