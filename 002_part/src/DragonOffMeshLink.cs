/*
 * Derives an off-mesh link's costOverride from a wall's MaxHealth. Initialize stores the wall, and
 * SetUp retries itself through Invoke every 0.1 s until the town is loaded, then applies the
 * default cost.
 */
using UnityEngine;

public class DragonOffMeshLink : MonoBehaviour {
	
	[SerializeField] float Damage = 50;
	private IWallForOffMeshLink elemtParent;
	private OffMeshLink offMeshLink;
	
	public AttackableElement AttackableParent {
		get {
			return elemtParent as AttackableElement;
		}
	}
	
	public SceneElementForReplay ReplayParent {
		get {
			return elemtParent as SceneElementForReplay;
		}
	}
	
	void Awake() {
		offMeshLink = GetComponent<OffMeshLink>();
	}
	
	public void Initialize(IWallForOffMeshLink attackableParent) {
		elemtParent = attackableParent;
		SetUp();
	}
	
	private void SetUp() {
		if(TownManager.Instance.IsTownLoaded) {
			if(offMeshLink != null) {
				SetCostForUnit(0);
			}
		} else {
			Invoke("SetUp", 0.1f);
		}
	}
	
	public void SetCostForUnit(int damage)
	{
		// Above 1, the cost is health over damage rounded up: MaxHealth 100 with damage 30 gives
		// ceil(3.33) = 4. Otherwise the serialized Damage is used and the result is truncated, so
		// 500 / 50 gives 10.
		if(damage > 1)
			offMeshLink.costOverride = Mathf.CeilToInt((float)elemtParent.MaxHealth / damage);
		else
			offMeshLink.costOverride = elemtParent != null ? (int)(elemtParent.MaxHealth / Damage) : 1;
	}
}
