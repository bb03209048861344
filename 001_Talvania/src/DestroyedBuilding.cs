using UnityEngine;

/// <summary>
/// The ruins shown in place of a destroyed building of Size tile columns. The scene holds one of
/// each size, and CommonLevelAssetManager hands out copies.
/// </summary>
public class DestroyedBuilding : MonoBehaviour
{
    [SerializeField]
    private int size = 1;

    public int Size
    {
        get { return size; }
    }
}
