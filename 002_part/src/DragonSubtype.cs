/// <summary>
/// The kind of a dragon. The server sends it by name; the kinds are the ones its game data
/// (dragonInformation.gameDragons) describes.
/// </summary>
public enum DragonSubtype
{
	Invalid = -1,
	Drake = 0,
	Wyvern = 1
}
