/// <summary>
/// Something the interface can show with a portrait, such as the boot camp with the troop it is
/// upgrading.
/// </summary>
public interface IPortrayable
{
}
