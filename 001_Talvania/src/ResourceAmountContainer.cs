/*
 * Holds one integer per resource type in a fixed array of six slots indexed by type. It offers
 * slot-by-slot arithmetic and conversions to a readable string, a name-keyed Hashtable and a
 * codified list. Any index outside 0 to 5 throws IndexOutOfRangeException.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ResourceAmountContainer : IContainerToHashtable
{
	private int[] amounts = new int[6];
	
	public ResourceAmountContainer()
	{}
	
	public ResourceAmountContainer(ResourceAmountContainer copy)
	{
		// Copies slot by slot, so later changes to either container do not affect the other.
		for(int i = 0; i < amounts.Length; i++){
			SetAmount(i, copy.GetAmount(i));
		}
	}
	
	public int GetAmount(int type)
	{
		return amounts[type];
	}
	
	public void SetAmount(int type, int amount)
	{
		amounts[type] = amount;
	}
    
    public void SetAmounts(int amount)
    {
        for(int i = 0; i < amounts.Length; i++){
            SetAmount(i, amount);
        }
    }
	
	public void AddAmount(int type, int amount)
	{
		amounts[type] += amount;
	}
    
    public void AddToAmounts(int amount)
    {
        for(int i = 0; i < amounts.Length; i++){
            amounts[i] += amount;
        }
    }
	
	public void Add(ResourceAmountContainer other)
	{
		for(int i = 0; i < amounts.Length; i++){
			AddAmount(i, other.GetAmount(i));
		}
	}
	
	public void Subtract(ResourceAmountContainer other)
	{
		for(int i = 0; i < amounts.Length; i++){
			// Nothing is clamped, so a slot can go negative.
			AddAmount(i, -other.GetAmount(i));
		}
	}

    public void Multiply(float factor)
    {
        for (int i = 0; i < amounts.Length; i++)
        {
            // RoundToInt rounds halves to even: 5 times 0.5 gives 2, and 7 times 0.5 gives 4.
            SetAmount(i, Mathf.RoundToInt(GetAmount(i) * factor));
        }
    }
    
    public void Cap(int maxValue){
        for(int i = 0; i < amounts.Length; i++){
            // Only values above maxValue are lowered; lower and negative values stay as they are.
            if(amounts[i] > maxValue){
                SetAmount(i, maxValue);
            }
        }
    }
	
	public override string ToString()
	{
		string str = string.Empty;
		
		for(int i = 0; i < amounts.Length;i++){
			// Each slot appends its readable name, a comma and space, its amount and a semicolon,
			// with no separator between slots.
			str += Locator.ReadableNameProvider.GetResourceName(i) + ", " + amounts[i] + ";";
		}
		
		return str;
	}
	
	public Hashtable ToHashTable()
	{
		Hashtable table = new Hashtable();
		
		for(int i = 0; i < amounts.Length;i++){
			// Only positive amounts are included, so zero and negative slots are absent from the
			// table.
			if(amounts[i] > 0)
            {
				table.Add(Locator.ReadableNameProvider.GetResourceName(i), amounts[i]);
			}
		}
		
		return table;
	}
    
    public ArrayList ToArrayListCodified()
    {
        ArrayList array = new ArrayList();
        
        for(int i = 0; i < amounts.Length;i++)
        {
            Hashtable table = new Hashtable();
            if(amounts[i] > 0){
                // Each positive slot becomes its own table, with the codified name under "lambda"
                // and the amount under "lemma"; other slots add nothing.
                table.Add("lambda", Locator.ReadableNameProvider.GetResourceNameToPVPCodified(i));
                table.Add("lemma", amounts[i]);
                array.Add(table);
            }
        }
        return array;
    }
}
