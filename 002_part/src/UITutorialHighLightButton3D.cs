using UnityEngine;

/// <summary>
/// Highlights an element of the 3D scene, such as a building: the highlight stands on the element
/// and its fake button is pressed where the element is.
/// </summary>
public abstract class UITutorialHighLightButton3D : UITutorialHighLight
{
	public override Vector3 MyPosition
	{
		get
		{
			return this.transform.position;
		}
		set
		{
			this.transform.position = value;
		}
	}

	private void Start()
	{
		Initialize();
	}
}
