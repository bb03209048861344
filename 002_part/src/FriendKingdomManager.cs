using UnityEngine;

/// <summary>
/// Manager of a friend's kingdom during a visit: the friend's town, and the friend's dragons flying
/// over it.
/// </summary>
public class FriendKingdomManager : FriendTownManager
{
    private DragonLoaderAtFriendKingdom dragonLoader = new DragonLoaderAtFriendKingdom();

    public static new FriendKingdomManager Instance
    {
        get { return TownManager.Instance as FriendKingdomManager; }
    }

    private DragonLoadingDataForFriendKingdom DataForFriendKingdom
    {
        get { return DataForFriendTown as DragonLoadingDataForFriendKingdom; }
    }

    protected override void OnTownElementsInstantiated()
    {
        LoadDragons();
        base.OnTownElementsInstantiated();
    }

    /// <summary>
    /// Each of the friend's dragons appears over the kingdom's centre.
    /// </summary>
    private void LoadDragons()
    {
        foreach (DragonLoadingData data in DataForFriendKingdom.dragons.Datas)
        {
            DragonAtFriendKingdom dragon = dragonLoader.InstantiateDragon(data.Subtype);
            if (dragon != null)
            {
                dragon.OnSpawned(data, transform.position);
            }
        }
    }
}
