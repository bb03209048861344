/// <summary>
/// Stores a button type as a ContextualButtonType enum and returns it again as a plain int.
/// </summary>
[System.Serializable]
public class DragonContextualBarButtonData :ContextualBarButtonData
{
	private ContextualButtonType type ;

	public DragonContextualBarButtonData( int type )
	{
		this.type = (ContextualButtonType)type;
	}

	public override int Type
	{
		get { return (int)this.type;}
	}

}
