using UnityEngine;

/// <summary>
/// The camera of the interface's visual effects: it plays fireworks and hearts over the screen to
/// celebrate (a new egg, for example).
/// </summary>
public class VFXCamera : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem fireworks;

	[SerializeField]
	private ParticleSystem hearts;

	public void ShowFireworks()
	{
		fireworks.Play();
	}

	public void ShowHearts()
	{
		hearts.Play();
	}
}
