/*
 * Tutorial version of the player's-kingdom UI, taking its services from a serialized
 * LocatorForTutorialUI.
 */
using UnityEngine;

public class DragonUIForMyTutorialKingdom : DragonUIForMyKingdomBase
{
    [SerializeField]
    LocatorForTutorialUI serviceLocator;

    public override IServiceLocator ServiceLocator
    {
        get
        {
            return serviceLocator;
        }
    }
}
