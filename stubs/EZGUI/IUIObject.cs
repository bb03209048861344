// Stand-in for EZ GUI (UI kit): what every control is to the delegates it calls.

public interface IUIObject
{
    bool controlIsEnabled { get; set; }

    UnityEngine.GameObject gameObject { get; }
}
