/// <summary>
/// Three image choices for a special package: open chest, closed chest, gnomes.
/// </summary>
public enum SpecialPackageImageType
{
    OpenChest,
    ClosedChest,
    Gnomes,
}
