/*
 * Damages every enemy target element by the spell magnitude and flashes the camera from white to
 * transparent over cameraFlashDuration. The activation is recorded once the flash ends.
 */
using System;
using UnityEngine;

public class DarkriftSpell : DragonSpell
{
    private CameraFade cameraFade;
    
    [SerializeField]
    private float cameraFlashDuration = 1.0f;

    protected override void Awake()
    {
        base.Awake();
        
        // StartEffect needs a CameraFade on this same object.
        cameraFade = GetComponent<CameraFade>();
    }

    protected override void StartEffect()
    {
        base.StartEffect();
        
        EnemyKingdomManager.Instance.Targets.InflictDamageToAllElements(
            SpellMagnitudeAsDamage,
            ParentDragon.DamageProducer);

        cameraFade.StartFade(
            Color.white,
            new Color(0, 0, 0, 0),
            cameraFlashDuration);

        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), cameraFlashDuration);
    }
}
