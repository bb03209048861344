/*
 * Town UI for a kingdom replay. It gives the base class a replay widget factory, loaded once from
 * Resources by asset name and then cached.
 */
using UnityEngine;

public class DragonUIForReplayKingdom : UIForReplayTown
{
    private UI3DWidgetFactoryAtReplayKingdom widgetFactory = null;
    protected override  UI3DWidgetFactoryAtReplayTown WidgetFactory
    {
        get
        {
            // If the load returns null, the next access tries again.
            if (widgetFactory == null)
            {
                widgetFactory = Resources.Load<UI3DWidgetFactoryAtReplayKingdom>("UI-WidgetFactoryAtReplayTown");
                Talvania.Utils.Logger.Log("Load UI-WidgetFactoryAtReplayTown", Talvania.Utils.DebugLogType.UI);
            }

            return widgetFactory;
        }
    }
}
