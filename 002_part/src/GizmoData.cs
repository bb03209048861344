
/// <summary>
/// Describes one gizmo type as loaded from data: its id, name, hit points, required level,
/// experience after sending, duration and cost. The cost and its resource type are private. Callers
/// reach them only through Cost, which packs them into a new DragonResourceAmount on every read.
/// </summary>
public class GizmoData : IContainer
{
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "") ]    
	public string id;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "") ]    
	public GizmoName name;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0) ]    
	public int hitPoints;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 1) ]
	public int requiredLevel;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0) ]
	public int xpAfterSent;
	
	/// <summary>
	/// Defaults to int.MaxValue when the data gives no cost.
	/// </summary>
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = int.MaxValue) ]
	int cost;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = ResourceType.Invalid) ]
	ResourceType resourceCost;
	
	/// <summary>
	/// Optional. DragonNestLoadingData returns it as the boosting time of the active gizmo.
	/// </summary>
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0, optional = true) ]
	public int duration;

	#region IContainer implementation
	public void OnDataPopulated() {}
	
	public DragonResourceAmount Cost
	{
		get
		{
			var amount = new DragonResourceAmount();
			amount.amount = cost;
			amount.resourceType = (int) resourceCost;
			
			return amount;
		}		
	}
	#endregion
}
