using UnityEngine;

/// <summary>
/// An obstacle that walks around the player's town: a creature. The creatures of the town walk
/// under one container.
/// </summary>
public abstract class PlaceableMovingObstacle : PlaceableObstacleBase
{
	private const string CONTAINER_NAME = "Moving Obstacles";

	[SerializeField]
	protected ObstacleSubtype subtype;

	/// <summary>
	/// The container the creatures walk under.
	/// </summary>
	protected Transform parent;

	public override int Subtype
	{
		get { return (int)subtype; }
	}

	protected override bool IsStatic
	{
		get { return false; }
	}

	protected override void Awake()
	{
		GameObject container = GameObject.Find(CONTAINER_NAME);
		if (container == null)
		{
			container = new GameObject(CONTAINER_NAME);
		}
		parent = container.transform;
		base.Awake();
	}
}
