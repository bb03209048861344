/// <summary>
/// How an egg hatches in the tutorial. The default, 0, is the ordinary roll, so neither tutorial
/// hatch is 0.
/// </summary>
public enum HatchType
{
	TutorialOneType = 1,
	TutorialExlude = 2
}
