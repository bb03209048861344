/// <summary>
/// My Kingdom is loaded from the data of the session start. Without it there is no kingdom to
/// show, and the game starts again.
/// </summary>
public class MyKingdomPreLoadOperations : PreTownLoadOperations
{
	public MyKingdomPreLoadOperations() : base() { }

	protected override void Execute()
	{
		if (LevelLoader.DataForMyTown == null || LevelLoader.DataForMyTown.townLoadingData == null)
		{
			LevelLoader.ReloadGame();
			return;
		}
		Done();
	}
}
