/// <summary>
/// Hides itself when a scene finishes loading and its maximum resource amount is zero.
/// </summary>
public class HudResourceIndicatorBrightsteel : HudResourceIndicator
{
	void Start() {
		TownManager.Instance.SceneLoadedDelegate += this.GetCurrentAmount;
	}
	
	private void GetCurrentAmount() {
		if (this.MaxResourceAmount == 0) {
			this.gameObject.SetActive(false);
		}
	}
}
