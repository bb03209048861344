/*
 * Attribute naming the notification class that NotificationFactory instantiates for an enum
 * member.
 */
using System;

public class NotificationInfoAttribute : Attribute
{
    private Type type;

    public NotificationInfoAttribute (Type type)
    {
        this.type = type;
    }

    public Type Type
    {
        get { return type; }
    }
}
