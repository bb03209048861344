/*
 * Shows this object's renderer only while the linked action button is still held down.
 */
using UnityEngine;


public class DragonHideButton : MonoBehaviour
{
    public UIButtonBase actionButton;
        
    void Update ()
    {      
        renderer.enabled = actionButton.IsStillPressed;
    }
}
