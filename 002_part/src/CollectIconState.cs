/// <summary>
/// A collect icon's state, either off or offering a collect.
/// </summary>
public enum CollectIconState
{
	Off,
	Collect
}
