/*
 * Base for animations that change a material's texture coordinates; Start must store the material
 * before Update can use it.
 */
using UnityEngine;

public abstract class UVAnimationBase
{
    public bool isEnabled = false;
    protected Material material;

	public virtual void Start(Material _material)
	{
        this.material = _material;
        if (material == null)
        {
		    Debug.LogWarning("A material is missing for uv animation");
            isEnabled = false;
        }
	}
	
	public abstract void Update();
}
