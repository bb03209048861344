/*
 * Shows a pooled effect at an attackable element's position. The effect is released back to the
 * pool the first time Update runs after its duration expires or after the element dies. The owner
 * calls Update every frame and checks HasFinished to drop finished effects.
 */
using UnityEngine;

[System.Serializable]
public class TimedAttackableElementVisualEffect
{
    private GameObject effectPrefab;
    private float timeToDisable;
    private GameObject effectInstance;
    private AttackableElement element;

    public TimedAttackableElementVisualEffect(GameObject effectPrefab, float duration, AttackableElement element)
    {
        this.element = element;
        this.effectPrefab = effectPrefab;
        // Stored as an absolute Time.time deadline: created at time 10 with duration 3, the effect
        // ends after time 13.
        timeToDisable = Time.time + duration;
        effectInstance = TownManager.Instance.ResourcePool.GetInstance(
            effectPrefab, element.Position, effectPrefab.transform.rotation);
    }

    public bool HasFinished { get; private set; }

    public void Update()
    {
        if (timeToDisable < Time.time || element.IsDead)
        {
            // HasFinished stops the instance from being freed twice on later calls.
            if (!HasFinished)
            {
                TownManager.Instance.ResourcePool.FreeInstance(effectPrefab, effectInstance);
                HasFinished = true;
            }
        }
    }
}
