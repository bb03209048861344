/*
 * Resolves icon ids and labels from the lists in UIProviderSettings with a linear scan, taking the
 * first entry whose type matches and falling back to 0 or an empty string. It also checks whether
 * the town's resource stock covers a cost.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIProvider : MonoBehaviour, IUIProvider
{
    [SerializeField] private UIProviderSettings settings;
    
    public List<UIResourcesDictionaryElement> ResourcesDictionary
    {
        get { return settings.ResourcesDictionary; }
    }  

    public int GetIconID(int resourceType)
    {
        // The first match wins and later duplicates are ignored; a missing type returns 0, so 0
        // stands for no icon.
        foreach (var item in settings.ResourcesDictionary)
        {
            if (item.Type == resourceType)
            {
                return item.IconID;
            }
        }
        return 0;
    }

    public int GetIconID(StatDescriptor descriptor)
    {
        int iconID = 0;
        
        if (descriptor != null)
        {
            UIDictionaryElement[] dictionaryElements = null;

            // Resource stats are keyed by the descriptor id; the stat types below switch the key
            // to the enum value.
            int dictionaryType = descriptor.id;


            switch (descriptor.type)
            {
                case StatDescriptor.Type.Xp:
                case StatDescriptor.Type.Gold:
                case StatDescriptor.Type.Gems:
                    // ToArray copies the list on every call.
                    dictionaryElements = settings.ResourcesStatDictionary.ToArray();                  
                    break;
                case StatDescriptor.Type.Hp:
                case StatDescriptor.Type.DamagePerSecond:
                case StatDescriptor.Type.MeleeDamage:
                case StatDescriptor.Type.FlyingDamage:
                case StatDescriptor.Type.DpsMelee:
                case StatDescriptor.Type.DpsFlying:
                case StatDescriptor.Type.HpMelee:
                case StatDescriptor.Type.HpFlying:
                case StatDescriptor.Type.Capacity:
                    dictionaryElements = settings.StatsDictionary.ToArray();
                    dictionaryType = (int)descriptor.type;
                    break;
            }

            // Any descriptor type not listed leaves this null, so the result is 0.
            if (dictionaryElements != null)
            {
                var ui = FindDictionaryElement(dictionaryType, dictionaryElements);
                if (ui != null)
                {
                    iconID = ui.IconID;
                }
            }
        }

        return iconID;
    }

    private UIDictionaryElement FindDictionaryElement(int type, UIDictionaryElement[] source)
    {
        foreach (var element in source)
        {
            if (element.Type == type)
            {
                return element;
            }
        }
        return null;
    } 

    public string GetLabel(StatDescriptor descriptor)
    {
        string label = string.Empty;

        if (descriptor != null)
        {
            var dictionaryElements = settings.StatsDictionary.ToArray();            
            // Labels come only from the stats list keyed by stat type, so Xp, Gold and Gems get a
            // label only if that list holds an entry with their type value.
            var ui = FindDictionaryElement((int)descriptor.type, dictionaryElements);
            if (ui != null)
            {
                label = ui.Text;
            }
        }

        return label;
    }

    public bool HasEnoughResourceToSpend(ResourceAmount cost)
    {
        var totalResourceAmount = 0;
        // Without a manager or resource container the stock counts as 0, so a cost of 5 returns
        // false and only a cost of 0 or less passes.
        if (TownManager.Instance && TownManager.Instance.MyTownResources != null)
        {
            totalResourceAmount = TownManager.Instance.MyTownResources.GetAmount(cost.resourceType);
        }
        return totalResourceAmount >= cost.amount;
    }
}
