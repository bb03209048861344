/*
 * Spawns town troops by subtype at a troop-producing building's position: each one bumps the
 * stored troop count, is instantiated, then is added to the troop containers. The list overload
 * plays the spawn sound for only the first non-null troop, so a batch sounds once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MyTownTroopAdder
{
    public void Add(List<int> troops, Vector3 troopProducerBuildingPosition)
    {
        bool playedSound = false;
        foreach(int subtype in troops)
        {
            TroopAtTownBase newTroop = InternalAdd(subtype, troopProducerBuildingPosition);
            if (!playedSound && (newTroop != null))
            {
                newTroop.PlaySpawnSound();
                playedSound = true;
            }
        }
        
    }
    
    public void Add(int subtype, Vector3 troopProducerBuildingPosition)
    {
        TroopAtTownBase newTroop = InternalAdd(subtype, troopProducerBuildingPosition);
        if (newTroop != null)
        {
            newTroop.PlaySpawnSound();
        }
        
    }

    private TroopAtTownBase InternalAdd(int subtype, Vector3 troopProducerBuildingPosition)
    {
        // The count is raised before instantiating and whatever the instantiate call returns, a
        // null troop included, is still passed to the containers.
        MyTownManager.Instance.TroopInstanceDescriptions.IncreaseAmount(subtype);
        TroopAtTownBase newTroop = MyTownManager.Instance.TroopInstantiator.Instantiate( subtype, troopProducerBuildingPosition );
        MyTownManager.Instance.TroopContainers.AddTroopToContainer(newTroop);
        return newTroop;        
    }
}
