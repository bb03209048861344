/*
 * Places a highlight object 0.2 units above a grid tile's center and resets its building count,
 * with one overload first parenting it under a tile container.
 */
using UnityEngine;

public abstract class TileHighlight : MonoBehaviour
{
    /// <summary>
    /// Number of buildings currently claiming this tile; managers decrement it and free the
    /// highlight at zero.
    /// </summary>
    public int NumberOfBuildingsParents{get; set;}
    public Material SharedMaterial { get{ return renderer.sharedMaterial;} set{renderer.sharedMaterial = value;}}
    public MeshFilter MeshFilter { get{return (MeshFilter)GetComponent(typeof(MeshFilter));}}

    public void Initialize(int row, int column, GameObject tileContainerObj)
    {
        transform.parent = tileContainerObj.transform;

        transform.position = TownManager.Instance.LevelAttributes.gridAttributtes.GetTileCenter(row, column) + new Vector3(0,0.2f,0);
        NumberOfBuildingsParents = 0;
    }
    
    public void Initialize(int row, int column)
    {
        transform.position = TownManager.Instance.LevelAttributes.gridAttributtes.GetTileCenter(row, column) + new Vector3(0,0.2f,0);
        NumberOfBuildingsParents = 0;
    }
}
