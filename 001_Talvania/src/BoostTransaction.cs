/*
 * Base for boost transactions, carrying an element component and a time component.
 */
using UnityEngine;

public abstract class BoostTransaction : Transaction
{
	public BoostTransaction(string elementId) : base()
	{
		this.AddComponent(new ElementComponent(elementId));
		this.AddComponent(new TimeComponent());
	}
}
