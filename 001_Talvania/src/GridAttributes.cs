/*
 * Converts between tile coordinates and world positions on the XZ plane, and derives the bounds of
 * the gameplay area and of the wider level around it. Tile centres sit at multiples of tileSize,
 * with column on x and row on z, so the gameplay area reaches half a tile beyond the outermost
 * centres on every side.
 */
using System;
using UnityEngine;

[Serializable]
public class GridAttributes
{
	public float tileSize = 3;
	public float marginSize = 60;


	public int Rows 	{ get { return SharedConstants.GetTerrainSize(); } }
	public int Columns	{ get { return SharedConstants.GetTerrainSize(); } }


	public Vector3 GameplayAreaMinPoint 	{ get { return new Vector3(-tileSize * 0.5f, 0, -tileSize * 0.5f); } }
	/// <summary>
	/// With a terrain size of 10 and tileSize 3, max is 30 - 1.5 = 28.5 and min is -1.5, giving a
	/// width of 30.
	/// </summary>
	public Vector3 GameplayAreaMaxPoint 	{ get { return new Vector3(Columns * tileSize - tileSize * 0.5f, 0, Rows * tileSize - tileSize * 0.5f); } }
	public Vector3 GameplayAreaCenter 		{ get { return new Vector3((Columns - 1) * tileSize * 0.5f, 0, (Rows - 1) * tileSize * 0.5f); } }
	public Vector3 GameplayAreaSize 		{ get { return new Vector3(Columns * tileSize, 0, Rows * tileSize); } }

	/// <summary>
	/// Pushes the bounds out by marginSize on each side, so LevelSize equals GameplayAreaSize plus
	/// twice the margin on x and z.
	/// </summary>
	public Vector3 LevelLimitMinPoint 		{ get { return GameplayAreaMinPoint - new Vector3(marginSize, 0, marginSize); } }
	public Vector3 LevelLimitMaxPoint 		{ get { return GameplayAreaMaxPoint + new Vector3(marginSize, 0, marginSize); } }
	public Vector3 LevelSize 				{ get { return LevelLimitMaxPoint - LevelLimitMinPoint; } }


	public Vector3 GetTileCenter(Tile tile)
	{
		return GetTileCenter(tile.row, tile.column);
	}

	public Vector3 GetTileCenter(int row, int column)
	{
		return new Vector3((float)column * tileSize, 0, (float)row * tileSize);
	}

	public Tile GetTileFromPoint(Vector3 point)
	{
		// Rounds to the nearest tile centre, the inverse of GetTileCenter; x = 4.4 gives 1.47, so
		// column 1. Points outside the grid are not clamped.
		return new Tile() { row = Mathf.RoundToInt(point.z / tileSize), column = Mathf.RoundToInt(point.x / tileSize) };
	}

	public bool IsPointInGameplayArea(Vector3 point)
	{
		Vector3 maxPoint = GameplayAreaMaxPoint;
		Vector3 minPoint = GameplayAreaMinPoint;

		// Strict comparisons put points lying exactly on the border outside the area.
		return point.x > minPoint.x && point.x < maxPoint.x && point.z > minPoint.z && point.z < maxPoint.z;
	}

	public Vector3 CalcRandomGameplayPoint()
	{
		Vector3 maxPoint = GameplayAreaMaxPoint;
		Vector3 minPoint = GameplayAreaMinPoint;

		return new Vector3(UnityEngine.Random.Range(minPoint.x, maxPoint.x), 0, UnityEngine.Random.Range(minPoint.z, maxPoint.z));
	}
}
