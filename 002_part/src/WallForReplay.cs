/*
 * Replayed wall. Before the base loading it gives every DragonOffMeshLink in its children this
 * wall; after loading it gets blocking connections. On death it reports the destruction to the
 * replay town manager before the base handling.
 */
using UnityEngine;

public class WallForReplay : BuildingBaseForReplay, IWallForOffMeshLink
{
    public override int Subtype
    {
        get
        {
            return (int)BuildingSubtype.Wall;
        }
    }

    public override void OnLoaded(ElementLoadingData data)
    {
        // The links are set up before the base loading, which then runs with them already
        // initialized.
        InitializeOffMeshLinks();

        base.OnLoaded(data);

        (BasicInfo as BasicBuildingInfo).BlockingBuildingConnections = new BlockingBuildingConnections(BasicInfo as BasicBuildingInfo);
    }

    private void InitializeOffMeshLinks()
    {
        DragonOffMeshLink[] components = (BasicInfo as BasicBuildingInfo).GetComponentsInChildren<DragonOffMeshLink>();
        foreach (DragonOffMeshLink link in components)
        {
            link.Initialize(this);
        }
    }

    protected override void OnDead()
    {
        ReplayTownManager.Instance.OnBlockingDestroy(BasicInfo as BasicBuildingInfo);
        base.OnDead();
    }
}
