/*
 * Adds no behaviour to UIAmountLabel and only registers a component-menu entry.
 */
using UnityEngine;

[AddComponentMenu("JALNERIX UI/3D Amount Label")]
public class DragonUIAmountLabel : UIAmountLabel 
{
}
