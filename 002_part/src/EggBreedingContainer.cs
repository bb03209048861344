/// <summary>
/// Wraps one externally populated egg container and does no work after population.
/// </summary>
[System.Serializable]
public class EggBreedingContainer : IContainer
{
    [DataSource(DataSourceType.External)]
    public EggContainer egg;

    public EggBreedingContainer() { }

    public void OnDataPopulated()
    {
    }
}
