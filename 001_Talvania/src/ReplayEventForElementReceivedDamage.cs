using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// An element took damage: the replay takes the same amount from its health.
/// </summary>
[Serializable]
public class ReplayEventForElementReceivedDamage : ReplayEventBase
{
	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int magnitude;

	public int Magnitude
	{
		get
		{
			return magnitude;
		}
		set
		{
			magnitude = value;
		}
	}

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		// An element that the replay does not show has nothing to damage.
		if (element != null)
		{
			element.ReceiveDamage(magnitude);
		}
	}

	public override string ToString()
	{
		return base.ToString() + ", Magnitude=" + magnitude + "]";
	}

	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("magnitude", magnitude);
		return hashtable;
	}
}
