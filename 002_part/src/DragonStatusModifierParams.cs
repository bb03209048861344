/*
 * Holds one timed status modifier: its type, its magnitude, the seconds left and its particle
 * instance. DragonStatusModifiers counts timeLeft down and removes the entry once it goes
 * negative.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonStatusModifierParams
{
    public DragonStatusModifierType type;
    public float magnitude;
    public float timeLeft;
    public ParticleSystem particles;

    public DragonStatusModifierParams(DragonStatusModifierType type, float magnitude, float duration, ParticleSystem particles)
    {
        this.type = type;
        this.magnitude = magnitude;
        this.timeLeft = duration;
        this.particles = particles;
    }

    public int IntMagnitude { get { return Mathf.RoundToInt(magnitude); } }
}
