/// <summary>
/// A dragon in a raid as the HUD shows it.
/// </summary>
public interface IDragonAtEnemyKingdomForUI
{
    string ID { get; }

    DragonSubtype DragonSubtype { get; }

    float HealthRatio { get; }
}
