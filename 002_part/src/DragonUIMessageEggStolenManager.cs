using UnityEngine;

/// <summary>
/// Holds the messages about the player's eggs stolen in raids on the kingdom. The kingdom's
/// interface makes it through the locator and turns it on; nothing in the game gives it a message
/// yet.
/// </summary>
public class DragonUIMessageEggStolenManager : MonoBehaviour
{
}
