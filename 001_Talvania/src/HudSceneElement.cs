/*
 * Binds a HUD element to a SceneElementForReplay and answers the base class's health, bar type,
 * offset, death and position queries by forwarding them to that element. SetUp must run before
 * these properties are read, because every one except HasAParent dereferences Parent, which stays
 * null until then.
 */
using UnityEngine;

public class HudSceneElement : HudElementBase, ISceneElementHud
{
	#region protected members

	protected SceneElementForReplay Parent { get; private set; }
	protected override bool HasAParent
	{
		get { return Parent != null; }
	}

	protected override int Health
	{
		get { return Parent.Health; }
	}

	protected override UIHealthBarType HealthBarType
	{
		get { return Parent.HealthBarType; }
	}

	protected override float HealthPct
	{
		get { return Parent.HealthPct; }
	}

	protected override float HealthPct01
	{
		get { return Parent.HealthRatio; }
	}

	protected override float HudOffsetY
	{
		get { return Parent.HudOffsetY; }
	}

	protected override bool ParentIsDead
	{
		get { return Parent.IsDead; }
	}

	protected override Vector3 ParentPosition
	{
		get { return Parent.Position; }
	}

	#endregion
	#region public members
	#endregion

	#region public methods

	public virtual void SetUp(SceneElementForReplay element)
	{
		Parent = element;
		// Parenting to the element and zeroing the local position puts the HUD at the element's
		// origin, so it follows the element as it moves.
		transform.parent = Parent.transform;
		transform.localPosition = Vector3.zero;
	}

	#endregion

	#region methods overrides

	#endregion

	#region event handling methods

	#endregion
}
