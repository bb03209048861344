/// <summary>
/// What a row about another player shows: the player and how long ago the raid was.
/// </summary>
public class UIPlayerData
{
	public string opponentName;
	public int level;
	public DragonFamily riderFamily;
	public string timeLastAttack;
}
