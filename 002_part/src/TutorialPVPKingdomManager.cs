/*
 * PvP kingdom manager for the tutorial. It uses DummyReplayEventRecorder as its replay recorder,
 * runs the tutorial pre-load operations, never changes enemy, and hands its audio source to the
 * music setting.
 */
using UnityEngine;

public class TutorialPVPKingdomManager : PVPKingdomManagerBase
{
    public TutorialPVPKingdomManager()
        : base()
    {
    }

    protected override IReplayEventRecorder CreateReplayEventRecorder()
    {
        return new DummyReplayEventRecorder();
    }
    
    protected override PreTownLoadOperations InstantiatePreLoadOperationsObject()
    {
        return new EnemyKingdomTutorialPreLoadOperations();
    }

    /// <summary>
    /// The body is empty, so the tutorial opponent stays the same.
    /// </summary>
    public override void ChangeEnemy()
    {
        //No one wants to play with a player that actually attacked us!
    }

    protected override void SetAudioSource()
    {
        MainConfig.Instance.SetMusicAudioSource(audio);
    }
}
