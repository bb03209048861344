/*
 * A tracking backend that sends design, business and error events to the GA analytics API and
 * mirrors each one to the tracking log; business events also go to AdXManager. Every call does
 * nothing while IsEnable is false, which is its starting value, so a caller must switch it on.
 */
using Talvania.Utils;

public class DragonTracking : ITrackingAPI
{
	public DragonTracking () {
	}

	public bool IsEnable { get; set;}

	public void TraceEvent(string eventName, float value)	{
		if (IsEnable) {
            GA.API.Design.NewEvent(eventName, value);

			Logger.Log(string.Format("Trace event: {0}={1}",
				eventName,
				value),
				DebugLogType.Tracking);
		}
	}

	public void TraceBusiness(string packageName, string currencyCode, float amount)
	{
        if (IsEnable) {
			// Converts the amount to cents, rounded to the nearest whole cent.
			int amountInCents = (int)System.Math.Round(amount*100);
            // GA receives whole cents, so 4.99 becomes 499, while AdXManager below gets the
            // unrounded float amount and the currency in a different argument order.
            GA.API.Business.NewEvent(packageName, currencyCode, amountInCents);

			Logger.Log(string.Format("Trace Business event: {0}={1} ==== {2}",
				packageName,
				currencyCode,
				amountInCents),
				DebugLogType.Tracking);

			AdXManager.Instance.TraceBusiness( packageName, amount, currencyCode);
		}
	}

	public void TraceErrorEvent(string message) {
		if (IsEnable) {
            GA.API.Error.NewEvent(GA_Error.SeverityType.critical, message);

			Logger.Log(string.Format("Trace Error event: {0}",
				message),
				DebugLogType.Tracking);
		}
	}
}
