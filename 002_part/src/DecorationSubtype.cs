/// <summary>
/// The decoration subtypes, numbered from 0 in listed order, so reordering changes them.
/// </summary>
public enum DecorationSubtype
{
	TreeBirch,
	Bush,
	MiniMushroom,
	Stump,
	Grass,
	Bush2,
	Stone,
	MiniMushroom2,
	Flowers,
	Stone02,
	GnomeChalet,
	Sign,
	TreePine,
	Flowers2
}
