/// <summary>
/// The stars won in a raid on an enemy kingdom.
/// </summary>
public class UIRaidResultStars : UIResultStars
{
}
