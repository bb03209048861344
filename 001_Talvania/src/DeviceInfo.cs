/// <summary>
/// What the device can afford to draw. Mobile devices get the lower graphic quality.
/// </summary>
public class DeviceInfo
{
	public bool IsGraphicQualityHigh
	{
		get { return !Helpers.IsOnMobilePlatform; }
	}
}
