/// <summary>
/// Represents one gizmo a user has received: its own id, the gizmo definition id and the sender's
/// name. Data finds the definition again on every read by scanning the global gizmo list for a
/// matching id. It returns null when none matches.
/// </summary>
public class UserGizmoDataContainer : IContainer, IGizmoData
{
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "") ]
	string sender;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "") ]
	string gizmo;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "") ]
	string id;
	
	#region IContainer implementation
	public string Id { get { return id; } }
	
	public string GizmoId { get { return gizmo; } }
	
	public string SenderName { get { return sender; } }
	
	public GizmoData Data { get { return GetGizmo(GizmoId); } }
	
	private GizmoData GetGizmo(string gizmoId)
	{
		foreach (GizmoData gizmoData in DragonGlobalParams.Instance.GizmosData.gizmos)
		{
			if ( gizmoData.id == gizmoId)
				return gizmoData;
			// Logs each non-matching entry checked before a match is found.
			UnityEngine.Debug.Log("Data id: " + gizmoData.id + ", sended id: " + gizmoId);
		}
		return null;
	}
	
	public void OnDataPopulated() {}

	#endregion
}
