/// <summary>
/// Something the player can drag: it gives the element the drag acts on, as the type asked for.
/// </summary>
public interface IDraggableElement
{
    T GetElementAffectedByTheDrag<T>() where T : class;
}
