/// <summary>
/// Data filled by InformationContainerPopulator from the server's JSON.
/// </summary>
public interface IContainer
{
	/// <summary>
	/// Called once every field has been filled.
	/// </summary>
	void OnDataPopulated();
}
