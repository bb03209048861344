/*
 * Exposes the game's contextual bar button type numbers through abstract getters. Whichever
 * wrapper woke last is the static Instance, and on destroy it clears Instance only if it is still
 * the one registered.
 */
using UnityEngine;

/// <summary>
/// The game's numbering of contextual bar buttons, for the town framework to ask by purpose. The
/// scene's object registers itself as Instance.
/// </summary>
public abstract class UIWrapper : MonoBehaviour
{
    public static UIWrapper Instance { get; private set; }

    protected virtual void Awake()
    {
        // Each Awake overwrites Instance, so with two wrappers in a scene the later one wins; a
        // subclass that overrides Awake must call this base to register.
        Instance = this;
    }

    protected virtual void OnDestroy()
    {
        // Without this check, destroying an older wrapper that has been replaced would leave
        // Instance null while the newer one is still alive.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public abstract ContextualBarButtonData GetContextualBarButtonData(int contextualButtonType);

    public abstract int GetCancelButtonType();

    public abstract int GetSkipButtonType();

    public abstract int GetInfoButtonType();

    public abstract int GetUpgradeButtonType();

    public abstract int GetCollectButtonType();

    public abstract int GetSummonTroopsButtonType();

    public abstract int GetBoostButtonType();

    public abstract int GetBootCampButtonType();

    public abstract int GetDragonDenButtonType();

    public abstract int GetGuizmosButtonType();

    public abstract int GetGuildOracleButtonType();

    public abstract int GetBreedButtonType();

    public abstract int GetEggHatchButtonType();

    public abstract int GetRemoveStaticButtonType();

    public abstract int GetRemoveMovingButtonType();

    public abstract int GetSellDecorationButtonType();
}
