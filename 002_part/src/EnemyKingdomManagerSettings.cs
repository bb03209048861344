/// <summary>
/// Subclass of EnemyTownManagerSettings that adds nothing and inherits every setting unchanged.
/// </summary>
public class EnemyKingdomManagerSettings : EnemyTownManagerSettings
{
}
