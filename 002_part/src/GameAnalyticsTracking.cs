/*
 * Forwards design, business and error events to GA.API and writes a matching tracking log line for
 * each. Every call does nothing while IsEnable is false, and IsEnable has no default other than
 * false.
 */
using System;
using Talvania.Utils;


public class GameAnalyticsTracking : ITrackingAPI
{
    public GameAnalyticsTracking()
    {
    }

    public Boolean IsEnable { get; set; }

    public void TraceEvent(String eventName, Single value)
    {
        if (IsEnable)
        {
            GA.API.Design.NewEvent(eventName, value);
            Logger.Log(String.Format("Trace event: {0}={1}", eventName, value), DebugLogType.Tracking);
        }
    }

    public void TraceBusiness(String packageName, String currencyCode, Single amount)
    {
        if (IsEnable)
        {
            // Scales the amount to hundredths, and the G7 format trims float noise before parsing.
            // For example, 4.99 × 100 formats as "499". A value with more than two decimals leaves
            // a fraction that Int32.Parse rejects.
            var realAmount = Int32.Parse((amount*100).ToString("G7"));
            GA.API.Business.NewEvent(packageName, currencyCode, realAmount);
            Logger.Log(String.Format("Trace Business event: {0}={1} ==== {2}", packageName, currencyCode, realAmount), DebugLogType.Tracking);
        }
    }

    public void TraceErrorEvent(String message)
    {
        if (IsEnable)
        {
            // Every error is sent at critical severity, whatever the message.
            GA.API.Error.NewEvent(GA_Error.SeverityType.critical, message);
            Logger.Log(String.Format("Trace Error event: {0}", message), DebugLogType.Tracking);
        }
    }
}
