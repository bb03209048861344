using UnityEngine;

/// <summary>
/// The attributes of a town's level that the scene sets: its grid.
/// </summary>
public class LevelAttributes : MonoBehaviour
{
	public GridAttributes gridAttributtes = new GridAttributes();
}
