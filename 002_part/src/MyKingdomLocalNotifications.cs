/*
 * Builds a notification id by joining the type's number with the value of the element id's last
 * six hex digits.
 */
using System.Globalization;

public class MyKingdomLocalNotifications : LocalNotifications
{
    public override int GetElementNotificationId(LocalNotificationType type, string hexElementId)
    {
        int idPart = GetLongHexAsInt(hexElementId);
        return int.Parse(((int)type) + string.Empty + idPart);
    }

    private int GetLongHexAsInt(string hex)
    {
        int hexIntCount = 6;
        // Needs at least six characters; e.g. type 2 and an id ending 00ff10 give 2 and 65296, so
        // 265296.
        string hexInt = hex.Substring(hex.Length - hexIntCount, hexIntCount);
        return int.Parse(hexInt, NumberStyles.HexNumber);
    }
}
