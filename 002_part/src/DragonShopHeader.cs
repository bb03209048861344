/*
 * Hides the shop header's brightsteel indicator by scaling it to zero whenever its maximum amount
 * is not positive. It listens to the indicator's ValueChanged from Awake until OnDestroy.
 */
using UnityEngine;

public class DragonShopHeader : ShopHeader
{
	[SerializeField] private HudResourceIndicator brightsteelIndicator;
	
	protected override void Awake()
	{
		base.Awake();
		if(brightsteelIndicator)
		{
			brightsteelIndicator.ValueChanged += OnBrightsteelValueChanged;
		}
	}

	private void OnDestroy()
	{
		if(brightsteelIndicator)
		{
			brightsteelIndicator.ValueChanged -= OnBrightsteelValueChanged;
		}
	}

	private void OnBrightsteelValueChanged(HudResourceIndicator indicator)
	{
		bool visible = indicator.MaxResourceAmount > 0;
		indicator.transform.localScale = visible ? Vector3.one : Vector3.zero;
	}
}
