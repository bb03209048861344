/// <summary>
/// A dragon's portrait: the picture of its subtype in the colours of its family. Its icon number
/// is the subtype's number times the number of families, plus the family's number.
/// </summary>
public class UIDragonPortrait : UIButtonIcon
{
	private const int FAMILY_COUNT = 4;

	public void Setup(DragonSubtype subtype, DragonFamily family)
	{
		Setup((int)subtype * FAMILY_COUNT + (int)family);
	}
}
