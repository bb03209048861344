/*
 * Unity component that runs a flipbook and a texture scroll on its renderer's material, gives both
 * the same material in Start, and updates both every frame.
 */
using UnityEngine;

public class UVAnimator : MonoBehaviour
{
    public ImageSequenceAnimation imageSequence = new ImageSequenceAnimation();
    public UVOffsetAnimation uvOffset = new UVOffsetAnimation(); 

    private void Start()
    {
        if (renderer == null) 
        {
            Debug.LogWarning("A renderer component is missing in game object " + gameObject);
            // Disabling the component stops Unity from calling Update, so neither animation runs
            // without a material.
            this.enabled = false;
            return;
        }
        if (renderer.material == null) 
        {
            Debug.LogWarning("A material is missing in game object " + gameObject);
            this.enabled = false;
            return;
        }
        imageSequence.Start(renderer.material);
        uvOffset.Start(renderer.material);
    }

    private void Update()
    {
        imageSequence.Update();
        uvOffset.Update();
    }
}
