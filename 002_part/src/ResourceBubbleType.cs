/// <summary>
/// Lists the kinds of resource bubble; HatchleEgg is its only member.
/// </summary>
public enum ResourceBubbleType
{
	HatchleEgg
}
