using System;

/// <summary>
/// Marks a container field (or a service class) with the source of its data. The field's name is
/// the key looked up in the server's JSON.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
public class DataSourceAttribute : Attribute
{
	public DataSourceType dataSourceType;
	public object defaultValue;
	public bool optional;
	public bool isNullable;

	public DataSourceAttribute(DataSourceType dataSourceType)
	{
		this.dataSourceType = dataSourceType;
	}
}
