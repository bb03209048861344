/// <summary>
/// Gizmo kinds; Invalid is listed first, so a default GizmoName is Invalid.
/// </summary>
public enum GizmoName
{
	Invalid,
	StandardEggHeater,
	MiniatureEggHeater
}
