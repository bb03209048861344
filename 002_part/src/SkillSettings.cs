using UnityEngine;

/// <summary>
/// A dragon model's settings for its skills: the animations that play them and where its mouth is.
/// </summary>
public class SkillSettings : ScriptableObject
{
	[SerializeField] private string firebreathAnimName;
	[SerializeField] private string spellAnimName;
	[SerializeField] private Vector3 mouthOffset;

	public string FirebreathAnimName { get { return firebreathAnimName; } }
	public string SpellAnimName { get { return spellAnimName; } }

	/// <summary>
	/// From the dragon's position, in the dragon's own axes.
	/// </summary>
	public Vector3 MouthOffset { get { return mouthOffset; } }
}
