/*
 * Base for shield purchases; sends the shield's integer id through one component.
 */
using UnityEngine;

public abstract class BuyShieldTransaction : Transaction
{
	public BuyShieldTransaction(int shieldID) : base()
	{
		this.AddComponent(new IntIdComponent(shieldID));
	}
}
