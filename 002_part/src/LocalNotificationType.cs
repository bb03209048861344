/// <summary>
/// What a local notification is about. The number leads the notification's id, so none is 0.
/// </summary>
public enum LocalNotificationType
{
    RETENTION = 1,
    NEST_EGG = 2,
    TROOP_UPGRADE = 3,
    HealingCompleteDragon = 4
}
