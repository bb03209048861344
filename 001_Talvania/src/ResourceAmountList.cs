using System;
using System.Collections.Generic;

[Serializable]
public class ResourceAmountList : IContainer
	{
	public List<ResourceAmount> list = new List<ResourceAmount>();
	
	#region IContainer implementation
	
	public void OnDataPopulated()
	{
	}

	#endregion
	
	/// <summary>
	/// Gets the amount of a given resource type in this list. Returns 0 if the type is not in the list.
	/// </summary>
	public int GetAmount(int type) {
		// Returns the first matching entry; later entries with the same type are never read.
		foreach (ResourceAmount amount in list) {
			if (amount.resourceType == type) {
				return amount.amount;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Sets the amount of a given resource type. It is added if it is not yet in the list.
	/// </summary>
	public void SetAmount(int type, int amount) {
		bool typeFound = false;
		
		// Assigning through the loop variable compiles only because ResourceAmount is a class, so
		// the stored entry is updated in place.
		foreach (ResourceAmount resAmount in list) {
			if (resAmount.resourceType == type) {
				resAmount.amount = amount;
				typeFound = true;
				break;
			}
		}
		
		// Appending only on a miss keeps one entry per type as long as entries are added only
		// here.
		if (!typeFound) {
			ResourceAmount newAmount = new ResourceAmount();
			newAmount.resourceType = type;
			newAmount.amount = amount;
			list.Add(newAmount);
		}
	}
	
}
