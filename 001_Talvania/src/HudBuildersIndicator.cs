/// <summary>
/// Shows free builders over total builders, reading both counts from the town manager and using
/// zero when it is absent. Refresh stores the counts it shows so ValueChangedSinceLastUpdate can
/// spot a change, and the action button also opens the shop on resource buildings.
/// </summary>
public class HudBuildersIndicator : HudIndicatorBase 
{
	/// <summary>
	/// Starting at -1 makes the first check report a change for any non-negative count.
	/// </summary>
	private int lastBusyBuilders = -1;
	private int lastMaxBuilders = -1;
	
	public bool HasAllBuilders 
	{
		get { return this.MaxBuilders == 5; }
	}
	
	public override bool ValueChangedSinceLastUpdate 
	{
		get 
		{
			return this.lastBusyBuilders != this.BusyBuilders || this.lastMaxBuilders != this.MaxBuilders;
		}
	}
	
	private int MaxBuilders {
		get
		{
			if (MyTownManager.Instance == null)
			{
				return 0;
			}
			return MyTownManager.Instance.BuildersManager.NumberOfBuilders;
		}
	}
	
	private int BusyBuilders {
		get
		{
			if (MyTownManager.Instance == null)
			{
				return 0;
			}
			return MyTownManager.Instance.BuildersManager.NumberOfBusyBuilders;
		}
	}
	
	private int AvailableBuilders {
		get { return this.MaxBuilders - this.BusyBuilders; }
	}
		
	public override void Refresh()
	{
		// With 5 builders and 2 busy, the label reads 3/5.
		this.label.Text = this.AvailableBuilders + "/" + this.MaxBuilders ;
		this.lastMaxBuilders = this.MaxBuilders;
		this.lastBusyBuilders = this.BusyBuilders;
	}
	
	protected override void ProcessAfterActionButtonPressed() 
	{
		base.ProcessAfterActionButtonPressed();
		if (Locator.UIForMyTown != null && Locator.UIForMyTown.Shop != null)
		{
			Locator.UIForMyTown.Shop.ShowCategory(ShopCategory.ResourceBuildings);
		}
	}
}
