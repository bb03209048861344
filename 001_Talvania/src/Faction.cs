/// <summary>
/// The side of an element in a raid. The name is also the name of the element's layer. HUMAN is
/// the defenders' side, the same as Enemy.
/// </summary>
public enum Faction
{
	Player,
	Enemy,

	HUMAN = Enemy
}
