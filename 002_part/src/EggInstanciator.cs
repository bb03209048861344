/*
 * Shows and removes an egg model under a given parent, independently of any nest. TryShowEgg
 * records the type and spawns the model if the egg is real. TryDestroyEgg later tells the
 * subscriber the type once and then destroys the model.
 */
using UnityEngine;

public class EggInstanciator
{
	private DragonType eggType;
	private DragonEgg egg;

	private bool HasAnEgg
	{
		get { return (eggType != DragonType.Invalid) && (eggType != DragonType.None); }
	}

	public event System.Action<DragonType> OnEggDestroyedDelegate;

	public void TryShowEgg(DragonType eggType, Transform eggParent)
	{
		this.eggType = eggType;
		if(HasAnEgg)
		{
			ShowEgg(eggParent);
		}
	}

	void ShowEgg(Transform eggParent)
	{
		egg = DragonCommonLevelAssetManager.Instance.GetNewEggInstance(eggType);
		if(egg != null)
		{
			Transform t = egg.transform;
			t.parent = eggParent;
			t.localPosition = Vector3.zero;
		}
	}

	public void TryDestroyEgg()
	{
		if(HasAnEgg)
		{
			OnEggDestroyed();
			DestroyEgg();
		}
	}
	
	void OnEggDestroyed()
	{
		// The subscriber list is cleared after one call, and the type is reset only here. With no
		// subscriber, the type stays set, so a later TryDestroyEgg passes the egg check again.
		if(OnEggDestroyedDelegate != null)
		{
			OnEggDestroyedDelegate(eggType);
			OnEggDestroyedDelegate = null;
			eggType = DragonType.None;
		}
	}

	void DestroyEgg()
	{
		if(egg != null)
		{
			GameObject.Destroy(egg.gameObject);
			egg = null;
		}
	}
}
