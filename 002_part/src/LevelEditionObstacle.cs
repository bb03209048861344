/*
 * Returns the serialized loading data with its lowest tile recomputed from the object's current
 * position, using size 1.
 */
using UnityEngine;

public class LevelEditionObstacle : MonoBehaviour
{
    [SerializeField]
    private ObstacleLoadingData loadingData;

    public ObstacleLoadingData GetLoadingData()
    {
        ObstacleLoadingData data = loadingData;
        data.lowestTile = SceneElementUtils.GetElementLowestTile(transform.position, 1);
        return data;
    }
}
