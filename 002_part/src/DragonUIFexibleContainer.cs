/*
 * Sizes a flexible container made of a body and two side borders. The body can stretch to the
 * screen width or height minus a padding fraction. Each border then takes the body height as its
 * length and is moved half of Width out from the centre. A border whose invert flag is set uses y
 * for that offset instead of x.
 */
using UnityEngine;

[AddComponentMenu("UI/Flexible Container")]
public class DragonUIFexibleContainer :UIFlexibleContainer
{
    [SerializeField] protected bool InvertAxisRight ;
    [SerializeField] protected bool InvertAxisleft ;

    public override void RefreshSpriteSizes()
    {
        // width
        if (strecthToScreenWidth)
        {
            float screenWidth = UI.ScreenSize.x;
            // Example: a screen 1000 wide with padding 0.1 gives a width of 900.
            width = screenWidth - screenWidth * paddingPct.x;
        }

        // height
        if (strecthToScreenHeight)
        {
            float screenHeight = UI.ScreenSize.y;
            height = screenHeight - screenHeight * paddingPct.y;
        }

        this.body.SetSize(width, height);

        if(InvertAxisleft)
        {
            // With an inverted axis, the height goes into the border's first size argument instead
            // of its second, keeping the border's other dimension.
            this.leftBorder.SetSize(height,leftBorder.height);
        }else
        {
            this.leftBorder.SetSize(leftBorder.width, height);
        }

        if(InvertAxisRight)
        {
            this.rightBorder.SetSize(height,rightBorder.height);
        }else
        {
            this.rightBorder.SetSize(rightBorder.width, height);
        }

        Vector3 pos;
        pos = rightBorder.transform.localPosition;
        if(InvertAxisRight)
        {
            // An inverted right border moves along y to +Width/2 and a normal one along x; left
            // borders mirror this at -Width/2.
            rightBorder.transform.localPosition = new Vector3(pos.x, Width/2 , pos.z);
        }else
        {
            rightBorder.transform.localPosition = new Vector3(Width/2, pos.y, pos.z);
        }

        pos = leftBorder.transform.localPosition;
        if(InvertAxisleft)
        {
            leftBorder.transform.localPosition = new Vector3(pos.x, -(Width/2) , pos.z);
        }else
        {
            leftBorder.transform.localPosition = new Vector3(-(Width/2), pos.y, pos.z);
        }

        // The body size is recalculated after the borders are placed.
        this.body.CalcSize();
    }
}
