/// <summary>
/// The HUD of a raided town.
/// </summary>
public abstract class HudEnemyTown : HudTownBase
{
}
