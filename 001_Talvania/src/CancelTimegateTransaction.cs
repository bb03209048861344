/*
 * Base for cancelling a timegate; carries only an element id component.
 */
using UnityEngine;

public abstract class CancelTimegateTransaction : Transaction
{
	public CancelTimegateTransaction(string elementId) : base()
	{
		this.AddComponent(new ElementComponent(elementId));
	}
}
