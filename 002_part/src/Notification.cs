/*
 * Base for incoming notifications; each fills itself from the decoded payload.
 */
using System.Collections;

public abstract class Notification : INotificaton
{
    public abstract void Populate(Hashtable data);
}
