/// <summary>
/// A dragon that took part in a raid, as the results show it.
/// </summary>
public interface IDragonForResultsUI
{
    float HealthRatio { get; }
}
