/// <summary>
/// Keeps the kingdom the player builds in the tutorial between its scenes.
/// </summary>
public interface ITutorialData
{
	void SaveData();

	void LoadData();
}
