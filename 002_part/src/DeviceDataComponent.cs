using System.Collections;
using UnityEngine;

/// <summary>
/// the device data from the system
/// </summary>
public class DeviceData
{
	/// <summary>
	/// get device udid
	/// </summary>
	public string uuid;
	
	/// <summary>
	/// get device model information string
	/// </summary>
	public string deviceModel;
	
	/// <summary>
	/// get device platform information string
	/// </summary>
	public string platform;
	
	/// <summary>
	/// get device os version
	/// </summary>
	public string osVersion;
	
    
	public override string ToString()
	{
		// Example output: "{uuid - a, deviceModel - b, platform - c, osVersion - d}".
		return "{uuid - " + uuid + ", deviceModel - " + deviceModel + ", platform - " + platform + ", osVersion - " + osVersion + "}";
	}
}

public class DeviceDataComponent : TransactionComponent
{
	private const string UUID = "UUID";
	private const string DEVICE_MODEL = "deviceModel";
	private const string PLATFORM = "platform";
	private const string OS_VERSION = "osVersion";
	
	
	private DeviceData deviceData;
	
	public DeviceDataComponent(DeviceData deviceData)
	{
		this.deviceData = deviceData;
	}

	/// <summary>
	/// Null or empty fields are left out of the table instead of being sent as empty values; a null
	/// deviceData throws here.
	/// </summary>
	public void PopulateHashtable(Hashtable hashtable)
	{		
		
		if (!string.IsNullOrEmpty(deviceData.uuid))
		{
			hashtable.Add(UUID, deviceData.uuid);
		}
		
		if (!string.IsNullOrEmpty(deviceData.platform))
		{
			hashtable.Add(PLATFORM, deviceData.platform);
		}
		
		if (!string.IsNullOrEmpty(deviceData.deviceModel))
		{
			hashtable.Add(DEVICE_MODEL, deviceData.deviceModel);
		}
		
		if (!string.IsNullOrEmpty(deviceData.osVersion))
		{
			hashtable.Add(OS_VERSION, deviceData.osVersion);
		}
	}
	
	public string GetDebugText()
	{
		return "DeviceData = "+ deviceData;
	}
}
