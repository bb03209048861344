/*
 * Exposes the backend-filled obstacle list as the same list object, so callers can change it.
 * Population needs no extra step.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstaclesLoadingData : IContainer
{
	[SerializeField]
	[DataSource(DataSourceType.Backend)]
	protected List<ObstacleLoadingData> obstaclesLoadingData = new List<ObstacleLoadingData>();

	public List<ObstacleLoadingData> MyObstacles
	{
		get
		{
			return obstaclesLoadingData;
		}
	}

    public void OnDataPopulated()
    {
    }
}
