/*
 * Wraps a list of gizmo definitions that are loaded as one container.
 */
using System.Collections.Generic;

public class GizmosDataCollectionContainer : IContainer
{
	[ DataSourceAttribute(DataSourceType.Mandatory)]    
	public List<GizmoData> gizmos = new List<GizmoData>();

	#region IContainer implementation
	public void OnDataPopulated() {}

	#endregion
}
