/*
 * Holds a version string from general data, empty by default.
 */
using UnityEngine;

public class CurrentVersionContainer : IContainer {
	
	[DataSource (DataSourceType.General, defaultValue = "")]
	public string version;
		
	public void OnDataPopulated ()
	{
	}
}
