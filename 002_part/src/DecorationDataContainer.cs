/*
 * One decoration's subtype, cost resource type and cost, loaded from local data and exposed
 * through read-only properties; cost is also a public field.
 */
using System;
using UnityEngine;

[Serializable]
public class DecorationDataContainer : IContainer
{
	[SerializeField]
	[DataSource(DataSourceType.Local)]
	private DecorationSubtype subtype;

	[DataSource(DataSourceType.Local)]
	[SerializeField]
	private ResourceType resourceType;

    [DataSource(DataSourceType.Local, defaultValue = 0)]
	[SerializeField]
	public int cost;	

	public DecorationSubtype Subtype{get{return subtype;} }
	public ResourceType ResourceType{get{return resourceType;} }
	public int Cost{get{return cost;} }
	

	public void OnDataPopulated()
	{
	}
}
