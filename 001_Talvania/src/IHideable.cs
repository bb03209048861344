/// <summary>
/// Something on screen that can be shown and hidden.
/// </summary>
public interface IHideable
{
	bool IsVisible { get; set; }
}
