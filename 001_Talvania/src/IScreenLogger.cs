/// <summary>
/// A log shown on the screen.
/// </summary>
public interface IScreenLogger
{
}
