/*
 * Friend-kingdom town UI that adds nothing to UIForTownBase.
 */
using UnityEngine;

public class DragonUIForFriendKingdom : UIForTownBase
{
}
