/*
 * Plays a sprite-sheet flipbook on a material by stepping its texture offset through a
 * columns-by-rows grid of cells, cycling through every cell once per cycleDuration seconds and
 * moving left to right, then row by row from the top.
 */
using System;
using UnityEngine;

[Serializable]
public class ImageSequenceAnimation : UVAnimationBase
{
    public int columns = 1;
    public int rows = 1;
    public float cycleDuration = 1.0f;
    private float cellWidth;
    private float cellHeight;

    private int lastAnimStep = 0;
    private float playingAnimStartTime;


    public override void Start(Material material)
    {
        base.Start(material);
        cellWidth = 1f/columns;
        cellHeight = 1f/rows;
        playingAnimStartTime = Time.time;
    }

    public override void Update()
    {
        if (!isEnabled)
        {
            return;
        }
        // Gives cells per second; for example, 4 columns and 2 rows with a 2 second cycle gives 8
        // / 2 = 4 steps per second.
        float animationSpeed = columns * rows / cycleDuration;
        int animStep = (int)((Time.time - playingAnimStartTime) * animationSpeed);
        if (lastAnimStep != animStep)
        {
            // Removes the previous cell's offset so that any extra offset, such as scrolling added
            // by another animation on the same material, is kept and added back.
            Vector2 staticOffset = material.mainTextureOffset - GetOffsetForAnimStep(lastAnimStep);
            material.mainTextureOffset = GetOffsetForAnimStep(animStep) + staticOffset;
            lastAnimStep = animStep;
            material.mainTextureScale = new Vector2(cellWidth, cellHeight);
        }
    }

    private Vector2 GetOffsetForAnimStep(int animStep)
    {
        int currentColumn = animStep % columns;
        int currentRow = animStep / columns;
        // Row 0 maps to the top of the texture because UV y grows upward; with 2 rows, row 0 gives
        // y = cellHeight * 1.
        return new Vector2(cellWidth * currentColumn, cellHeight * (rows - 1 - currentRow));
    }
}
