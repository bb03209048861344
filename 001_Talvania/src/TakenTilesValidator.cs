/*
 * Answers whether a square element can be placed at a tile, checking against a snapshot of the
 * tiles covered by a given set of elements. The taken tiles are gathered once in the constructor,
 * so elements moved or added afterwards are not seen.
 */
using System.Collections.Generic;

public class TakenTilesValidator {

    #region Valid spawn locations

    private List<Tile> takenTiles = new List<Tile>();

    public TakenTilesValidator(List<PlaceableElement> elements) {
        CaculateElementsTakenTiles(elements);
    }

    /// <summary>
    /// Overlapping elements can add the same tile more than once, which only lengthens the scan in
    /// IsTileTaken.
    /// </summary>
    private void CaculateElementsTakenTiles(List<PlaceableElement> elements) {
        takenTiles.Clear();
        foreach (PlaceableElement sceneElement in elements) {
            List<Tile> sceneElementTakenTiles = SceneElementUtils.GetElementTakenTiles(sceneElement.MyTransform.position, sceneElement.Size, 0);
            takenTiles.AddRange(sceneElementTakenTiles);
        }
    }

    /// <summary>
    /// True when no tile in the element's block matches a taken tile and the grid validator accepts
    /// the position. AreTilesFree returns true as soon as it finds a taken tile, hence the
    /// negation.
    /// </summary>
    public bool IsTileInNonTakenValidLocation(Tile lowestTile, int elementSize) {
        List<Tile> tilesToCheck = SceneElementUtils.GetElementTakenTiles(lowestTile, elementSize, 0);
        return !AreTilesFree(tilesToCheck) && IsTileInGameplayArea(lowestTile, elementSize); 
    }

    private bool IsTileInGameplayArea(Tile lowestTile, int elementSize) {
        return SceneElementUtils.IsValidPositionForElement(lowestTile, elementSize);
    }

    private bool AreTilesFree(List<Tile> tiles) {
        foreach (Tile t in tiles) {
            if (IsTileTaken(t)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A linear scan with Tile.AreTilesEqual, so each check costs one comparison per stored tile.
    /// </summary>
    private bool IsTileTaken(Tile tile) {
        foreach (Tile t in takenTiles) {
            if (Tile.AreTilesEqual(t, tile)) {
                return true;
            }
        }
        return false;
    }

    #endregion

}
