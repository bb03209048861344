using UnityEngine;

/// <summary>
/// The window that tells about a building, or about its next level before an upgrade: its title,
/// description, stat bars and model, and for an upgrade the time, the cost and the main building
/// level it needs. The subclass turns the building into the DescriptorData that the window shows.
/// </summary>
public abstract class UIBuildingInfo : UIPopUpBase
{
    /// <summary>
    /// What the window shows for one building.
    /// </summary>
    public class DescriptorData
    {
        public string title;
        public string description;
        public UIProgressIndicator.DescriptorData[] bars;
        public string upgradeTime;
        public ResourceAmount upgradeCost;
        public int requiredMainBuildingLevel;
        public GameObject preview;

        public DescriptorData(string buildingName, string title, string description, UIProgressIndicator.DescriptorData[] bars,
            string upgradeTime, ResourceAmount upgradeCost, int requiredMainBuildingLevel, GameObject preview)
        {
            this.title = title;
            this.description = description;
            this.bars = bars;
            this.upgradeTime = upgradeTime;
            this.upgradeCost = upgradeCost;
            this.requiredMainBuildingLevel = requiredMainBuildingLevel;
            this.preview = preview;
        }
    }

    [SerializeField]
    private UILabel descriptionLabel;
    [SerializeField]
    private UILabel upgradeTimeLabel;
    [SerializeField]
    private UILabel upgradeCostLabel;
    [SerializeField]
    private UIProgressIndicator[] bars;
    [SerializeField]
    private UIBuildingInfoTooltip requirementTooltip;
    [SerializeField]
    private Transform previewContainer;

    protected InfoWindowType windowType;

    private GameObject preview;

    /// <summary>
    /// The building the window tells about; null until Setup.
    /// </summary>
    protected PlaceableBuildingBase ParentBuilding { get; private set; }

    /// <summary>
    /// Showing the window refreshes it.
    /// </summary>
    public override bool IsVisible
    {
        get { return base.IsVisible; }
        set
        {
            base.IsVisible = value;
            if (value)
            {
                Refresh();
            }
        }
    }

    /// <summary>
    /// Fills the window for the building and shows it.
    /// </summary>
    public void Setup(InfoWindowType windowType, PlaceableBuildingBase building)
    {
        this.windowType = windowType;
        ParentBuilding = building;
        DescriptorData data = ConvertToDescriptorData(building);
        Show(data);
        requirementTooltip.Setup(windowType, building, data.requiredMainBuildingLevel);
        IsVisible = true;
    }

    protected abstract DescriptorData ConvertToDescriptorData(PlaceableBuildingBase building);

    /// <summary>
    /// Shows the parent building's data again.
    /// </summary>
    protected virtual void Refresh()
    {
        if (ParentBuilding)
        {
            Show(ConvertToDescriptorData(ParentBuilding));
        }
    }

    /// <summary>
    /// One bar a stat; the bars past the stats' count are hidden.
    /// </summary>
    protected void SetUpBars(UIProgressIndicator.DescriptorData[] data)
    {
        for (int i = 0; i < bars.Length; i++)
        {
            bool isUsed = i < data.Length;
            bars[i].gameObject.SetActive(isUsed);
            if (isUsed)
            {
                bars[i].SetUp(data[i]);
            }
        }
    }

    private void Show(DescriptorData data)
    {
        titleLabel.Text = data.title;
        descriptionLabel.Text = data.description;
        upgradeTimeLabel.Text = data.upgradeTime;
        upgradeCostLabel.Text = data.upgradeCost != null ? UITools.GetReadableNumber(data.upgradeCost.amount) : string.Empty;
        SetUpBars(data.bars);
        SetPreview(data.preview);
    }

    /// <summary>
    /// The model shown before is destroyed; the new one is put in the preview container.
    /// </summary>
    private void SetPreview(GameObject model)
    {
        if (preview != null)
        {
            Destroy(preview);
        }
        preview = model;
        if (preview != null)
        {
            preview.transform.parent = previewContainer;
            preview.transform.localPosition = Vector3.zero;
        }
    }
}
