/*
 * Base for collecting from an element; adds time, element and collected-amount components to the
 * data sent.
 */
using UnityEngine;

public abstract class CollectResourceTransaction : Transaction
{
	public CollectResourceTransaction(string elementId, int collectedAmount) : base()
	{
		this.AddComponent(new TimeComponent());
		this.AddComponent(new ElementComponent(elementId));
		this.AddComponent(new CollectComponent(collectedAmount));
	}
}
