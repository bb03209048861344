using UnityEngine;

/// <summary>
/// Represents the class of a building in the tutorial for UI, which is usually shown with a radius and signal.
/// </summary>
public class UITutorialHighLightProjection : UITutorialHighLightBase 
{
	#region SerializeFields
	[SerializeField]
	private HighLightSignalType BuildingSignalType;
	[SerializeField]
	private Transform container;
	[SerializeField]
	private GameObject radius;
	#endregion SerializeFields
	
	#region Properties
	/// <summary>
	/// The position always comes from the transform; writes are ignored.
	/// </summary>
	public override Vector3 MyPosition
	{
		get
		{
			return this.transform.position;
		}
		set
		{
			// don't do anything
		}
	}
	#endregion Properties

	#region Methods
	/// <summary>
	/// Start and OnEnable both initialize and create a signal. Each call destroys the signal held
	/// in spriteSignal and stores a new one there.
	/// </summary>
	public void Start()
	{
		this.Initialize();
		this.InstanceSignal();
	}

	private void OnEnable()
	{
		this.Initialize();
		this.InstanceSignal();
	}

	/// <summary>
	/// The prefab is picked by BuildingSignalType and placed at the container origin with no
	/// rotation.
	/// </summary>
	private void InstanceSignal()
	{
		if (this.spriteSignal != null)
		{
			Destroy(this.spriteSignal.gameObject);
		}
		this.spriteSignal = Instantiate(this.uiTutorial.GetPrefabSign(this.BuildingSignalType)) as UITutorialSpriteAnimation;
		spriteSignal.transform.parent = container.transform;
		spriteSignal.transform.localPosition = Vector3.zero;
		spriteSignal.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Does not call the base. It shows the signal at MyPosition plus the signal offset and turns
	/// on the radius object.
	/// </summary>
	public override void Active()
	{
		spriteSignal.Show(this.MyPosition + this.Signal.OffsetPosition, Signal.Scale);
		radius.SetActive(true);
	}

	public override void Desactive ()
	{
		spriteSignal.Hide();
		radius.SetActive(false);
	}
	#endregion Methods
}
