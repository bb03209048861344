using UnityEngine;

/// <summary>
/// A troop of the player's town, standing by the building that houses it.
/// </summary>
public class TroopAtTownBase : MonoBehaviour
{
    [SerializeField]
    private int subtype;
    [SerializeField]
    private AudioClip spawnSound;

    public int Subtype
    {
        get { return subtype; }
    }

    public void PlaySpawnSound()
    {
        audio.PlayOneShot(spawnSound);
    }

    /// <summary>
    /// The troop goes to stand by one of the sides of the container, picked at random.
    /// </summary>
    public void GoToContainer(PlaceableTroopsContainer container)
    {
        Vector3[] sides = SceneElementUtils.GetElementSidesCenterPoints(container.BasicInfo.LowestTile, container.Size, 1f);
        transform.position = sides[Random.Range(0, sides.Length)];
    }
}
