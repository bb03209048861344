/*
 * Scrolls a material's texture offset continuously, with horizontalSpeed and verticalSpeed given
 * in UV units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class UVOffsetAnimation : UVAnimationBase
{
    public float horizontalSpeed = 0.1f;
    public float verticalSpeed = 0.1f;

    public override void Update()
    {
        if (!isEnabled)
        {
            return;
        }
        Vector2 currentuvoffset = material.mainTextureOffset;
        // Scaling by deltaTime keeps the speed independent of frame rate; for example, 0.1 at 60
        // fps adds about 0.00167 per frame.
        material.mainTextureOffset = new Vector2(currentuvoffset.x + horizontalSpeed*Time.deltaTime, currentuvoffset.y + verticalSpeed*Time.deltaTime);
    }
}
