using UnityEngine;

/// <summary>
/// The scaffolding shown over a building under construction, made for buildings of Size tile
/// columns. The scene holds one of each size, and CommonLevelAssetManager hands out copies.
/// </summary>
public class Scaffolding : MonoBehaviour
{
    [SerializeField]
    private int size = 1;

    public int Size
    {
        get { return size; }
    }
}
