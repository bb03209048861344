/*
 * Holds a user's received gizmos. Each read of Gizmos returns a new list typed by the IGizmoData
 * interface.
 */
using System.Collections.Generic;

public class UserGizmosContainer : IContainer
{    
	/// <summary>
	/// Optional, so a missing list leaves the empty default.
	/// </summary>
	[ DataSourceAttribute(DataSourceType.Mandatory, optional = true)]    
	List<UserGizmoDataContainer> gizmoDataList = new List<UserGizmoDataContainer>();
	
	public List<IGizmoData> Gizmos { get { return gizmoDataList.ConvertAll<IGizmoData>( c => c); } }

	#region IContainer implementation
	public void OnDataPopulated() {}
	#endregion
}
