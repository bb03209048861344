/*
 * A tracking backend that only writes events to the tracking log. It uses the same IsEnable switch
 * and the same cents rounding as DragonTracking, and nothing is logged until IsEnable is set.
 */
using Talvania.Utils;

public class LoggerTracking : ITrackingAPI
{
	public LoggerTracking () {
		
	}

	public bool IsEnable { get; set;}

	public void TraceEvent(string eventName, float value)	{
		if (IsEnable)
		{
			Logger.Log(string.Format("Trace event: {0}={1}",
				eventName,
				value),
				DebugLogType.Tracking);
		}
	}

	public void TraceBusiness(string packageName, string currencyCode, float amount)
	{
		if (IsEnable)
		{

			// Converts the amount to cents, rounded to the nearest whole cent.
			int amountInCents = (int)System.Math.Round(amount*100);
			// There is no separator between the currency and the cents, so USD with 499 prints as
			// USD499.
			Logger.Log(string.Format("Trace Business event: {0}={1}{2}",
				packageName,
				currencyCode,
				amountInCents),
				DebugLogType.Tracking);
		}
	}

	public void TraceErrorEvent(string message)
	{
		if (IsEnable)
		{
			Logger.Log(string.Format("Trace Error event: {0}",
				message),
				DebugLogType.Tracking);
		}
	}
}
