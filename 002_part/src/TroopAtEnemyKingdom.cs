using UnityEngine;

/// <summary>
/// A troop or dragon of the dragon game in a raid: it shows its particles and sounds, takes speed
/// modifiers from the defences and sits on its faction's physics layer.
/// </summary>
public abstract class TroopAtEnemyKingdom : TroopAtEnemyTown
{
    protected abstract BasicParticlesAndSoundsForTroops BasicParticlesAndSounds { get; }

    public abstract void AddMovementSpeedMultiplier(ParticleSystem particlesPrefab, float multiplier);

    public abstract void RemoveMovementSpeedMultiplier(float multiplier);

    public abstract void Freeze(ParticleSystem particlesPrefab, float time);

    protected override void Awake()
    {
        base.Awake();
        BasicParticlesAndSounds.Initialize(MyAudioSource, MyAnimation, MyTransform);
    }

    public override void OnLoaded(ITroopAtEnemyKingdomLoadingData loadingData, Transform parent, Vector3 initialPosition)
    {
        SetPhysicsLayer();
        base.OnLoaded(loadingData, parent, initialPosition);
    }

    /// <summary>
    /// Puts the troop on the layer named after its faction, where taps and defences look for it.
    /// </summary>
    protected virtual void SetPhysicsLayer()
    {
        gameObject.layer = LayerMask.NameToLayer(Faction.ToString());
    }

    protected override void OnHealthRecovered()
    {
        base.OnHealthRecovered();
        BasicParticlesAndSounds.PlayHealParticles();
    }

    protected override void OnDead()
    {
        base.OnDead();
        BasicParticlesAndSounds.PlayDeathSound();
    }

    /// <summary>
    /// Kills the troop at once, whatever its health and modifiers.
    /// </summary>
    protected void KillMe()
    {
        if (!IsDead)
        {
            Health = 0;
            OnDead();
        }
    }

    /// <summary>
    /// Loops a clip on the troop's audio source until StopLoopedSound is called with it.
    /// </summary>
    protected void PlayLoopedSound(AudioClip clip)
    {
        if (MyAudioSource != null && clip != null)
        {
            MyAudioSource.clip = clip;
            MyAudioSource.loop = true;
            MyAudioSource.Play();
        }
    }

    protected void StopLoopedSound(AudioClip clip)
    {
        if (MyAudioSource != null && MyAudioSource.clip == clip)
        {
            MyAudioSource.Stop();
            MyAudioSource.loop = false;
        }
    }
}
