/*
 * Base for package panels: stores the package for subclasses to read, and shows or hides both this
 * object and the image.
 */
using UnityEngine;

public abstract class UISpecialPackageContainerBase : MonoBehaviour
{
    [SerializeField]
    private SimpleSprite image;

    protected ISpecialPackage package;

    public bool IsVisible
    {
        set
        {
            image.gameObject.SetActive(value);
            gameObject.SetActive(value);
        }
    }

    public virtual void Setup(ISpecialPackage package)
    {
        this.package = package;
    }
}
