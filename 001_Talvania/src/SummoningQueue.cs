using System.Collections.Generic;

public class SummoningQueue {

    protected List<TroopSummoningData> troopsSummoningQueue = new List<TroopSummoningData>();

    /// <summary>
    /// Stores the caller's list by reference, so later queue changes are visible through that list
    /// until Clear swaps in a new one.
    /// </summary>
    public SummoningQueue(List<TroopSummoningData> troopsSummoningQueue) {
        this.troopsSummoningQueue = troopsSummoningQueue;
    }

    #region getters
    public List<TroopSummoningData> QueueData {
        get { return troopsSummoningQueue; }
    }

    /// <summary>
    /// Total container space of all queued troops, not an entry count: three troops of space 2 plus
    /// one of space 5 give 11.
    /// </summary>
    public int Count {
        get {
            int count = 0;
            foreach (TroopSummoningData elem in troopsSummoningQueue) {
                count += elem.amount * MyTownManager.Instance.TroopDatasForTransactions.GetData(elem.Subtype).SpaceInTroopContainer;
            }
            return count;
        }
    }

    /// <summary>
    /// Number of distinct subtype entries, not troops; each subtype has at most one entry.
    /// </summary>
    public int EnqueuedTroops {
        get { return troopsSummoningQueue.Count; }     
    }
    
    /// <summary>
    /// Needs a non-empty queue; index 0 has no fallback.
    /// </summary>
    public int FirstTroopSubType {
        get { return troopsSummoningQueue[0].Subtype; }
    }
    
    public int FirstTroopAmount {
        get { return troopsSummoningQueue[0].amount; }
    }
    
    /// <summary>
    /// Sums each subtype's per-troop time times its amount; a subtype with no data adds 0.
    /// </summary>
    public float TotalTrainingTime {
        get {
            float time = 0;
            foreach(TroopSummoningData elem in troopsSummoningQueue) {
                time += GetTrainingTime(elem.Subtype) * ((float)elem.Amount);
            }
            return time;
        }
    }
    #endregion

    #region queue management
    /// <summary>
    /// The entry must exist before the increment, or the lookup returns null.
    /// </summary>
    public void Enqueue(int troopSubtype) {
        CreateQueueElement(troopSubtype);
        ++GetQueueElement(troopSubtype).Amount;
    }

    /// <summary>
    /// Takes one troop of the front entry's subtype; the entry stays at the front until its amount
    /// reaches 0.
    /// </summary>
    public int Remove() {
        int troopType = troopsSummoningQueue[0].Subtype;
        Remove(troopType);
        return troopType;
    }

    /// <summary>
    /// Does nothing for a subtype that is not queued.
    /// </summary>
    public void Remove(int subtype) {
        TroopSummoningData toRemove = GetQueueElement(subtype);
        if (toRemove != null) {
            RemoveElement(toRemove);
        }
    }

    /// <summary>
    /// Returns one subtype per removed troop, so a subtype queued three times appears three times.
    /// </summary>
    public List<int> RemoveAllTroops() {
        List<int> removedTroops = new List<int>();
        while (Count > 0) {
            removedTroops.Add(Remove());
        }
        // Drops any entries still left after the space-driven loop.
        Clear();
        return removedTroops;
    }

    public int GetAmountOfEnqueuedTroops(int subtype) {
        TroopSummoningData elem = GetQueueElement(subtype);
        return elem == null ? 0 : elem.amount;
    }
    #endregion

    #region private
    private void Clear() {
        troopsSummoningQueue = new List<TroopSummoningData>();
    }

    private void RemoveElement(TroopSummoningData element) {
        // Removing an entry at zero keeps lookups from finding empty entries.
        element.amount--;
        if (element.amount <= 0) {
            troopsSummoningQueue.Remove(element);
        }
    }

    private TroopSummoningData GetQueueElement(int troopSubtype) {
        foreach (TroopSummoningData elem in troopsSummoningQueue) {
            if (elem.Subtype == troopSubtype)
                return elem;
        }
        return null;
    }

    private void CreateQueueElement(int troopSubtype) {
        if (ContainsTroop(troopSubtype) == false) {
            TroopSummoningData elem = GlobalParams.Instance.GameInfo.CreateTroopSummoningDataInstance(troopSubtype);
            // Starts at zero so Enqueue's increment makes the first troop count 1.
            elem.amount = 0;
            troopsSummoningQueue.Add(elem);
        }
    }

    public bool ContainsTroop(int troopSubtype) {
        foreach (TroopSummoningData elem in troopsSummoningQueue) {
            if (elem.Subtype == troopSubtype)
                return true;
        }
        return false;
    }

    private float GetTrainingTime(int subtype) {
        ITroopDataForTransactions troopInfo = MyTownManager.Instance.TroopDatasForTransactions.GetData(subtype);
        return troopInfo == null ? 0 : troopInfo.TimeInCreationQueueInSeconds;
    }
    #endregion
}
