/// <summary>
/// Where a container field takes its value from. Only Backend (live JSON) and Simulate (the
/// simulated container) are read by InformationContainerPopulator; the other names that the
/// containers use for data the server sends stand for Backend.
/// </summary>
public enum DataSourceType
{
	None = 0,
	Backend = 1,
	Simulate = 2,

	General = Backend,
	Static = Backend,
	External = Backend,
	File = Backend,
	Local = Backend,
	Mandatory = Backend,
	Optional = Backend,
	DistributedEvenly = Backend,
	Real = Backend,

	Simulated = Simulate
}
