/*
 * Records the health an element regained and whether it healed itself. Replay passes both values
 * to the element, and both are saved as plain values beside the base fields.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// An element recovered health, healed by another or by itself.
/// </summary>
[Serializable]
public class ReplayEventForRecoverHealth : ReplayEventBase
{
	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int recoveredHealth;

	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = false)]
	private bool isAutoHeal;

	public int RecoveredHealth
	{
		get
		{
			return recoveredHealth;
		}
		set
		{
			recoveredHealth = value;
		}
	}

	public bool IsAutoHeal
	{
		get
		{
			return isAutoHeal;
		}
		set
		{
			isAutoHeal = value;
		}
	}

	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		// An id that matches no element in the replay gives null, and the event is then skipped
		// without creating anything.
		if (element != null)
		{
			element.RecoverHealth(recoveredHealth, isAutoHeal);
		}
	}

	public override string ToString()
	{
		// Closes the bracket that the base ToString leaves open.
		return base.ToString() + ", RecoveredHealth=" + recoveredHealth + ", IsAutoHeal=" + isAutoHeal + "]";
	}

	public override Hashtable ToHashTable()
	{
		Hashtable hashtable = base.ToHashTable();
		hashtable.Add("recoveredHealth", recoveredHealth);
		hashtable.Add("isAutoHeal", isAutoHeal);
		return hashtable;
	}
}
