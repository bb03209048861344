/*
 * Asset holding three editor-filled lookup lists for UIProvider: resource icons keyed by resource
 * type, icons for resource stats keyed by descriptor id, and stat entries keyed by stat type. The
 * getters return the list instances themselves, not copies.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIProviderSettings : ScriptableObject
{
    [SerializeField] private List<UIResourcesDictionaryElement> resourcesDictionary;
    [SerializeField] private List<UIResourcesDictionaryElement> resourcesStatDictionary;
    [SerializeField] private List<UIStatsDictionaryElement> statsDictionary;
    
    public List<UIResourcesDictionaryElement> ResourcesDictionary
    {
        get { return resourcesDictionary; }
    } 

    public List<UIResourcesDictionaryElement> ResourcesStatDictionary
    {
        get { return resourcesStatDictionary; }
    }

    public List<UIStatsDictionaryElement> StatsDictionary
    {
        get { return statsDictionary; }
    }
}
