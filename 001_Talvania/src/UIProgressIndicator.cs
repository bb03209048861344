using UnityEngine;

/// <summary>
/// A stat bar of an info window: the stat's label and icon, and a bar filled to the current value
/// out of the maximum, with the next level's value beside it when there is one.
/// </summary>
public class UIProgressIndicator : MonoBehaviour
{
    /// <summary>
    /// What a bar shows. A next value of -1 means none is shown.
    /// </summary>
    public class DescriptorData
    {
        public string label;
        public int iconId;
        public int currentValue;
        public int nextValue;
        public int maxValue;
        public StatDescriptor.Type type;

        public DescriptorData(string label, int iconId, int currentValue, int nextValue, int maxValue, StatDescriptor.Type type)
        {
            this.label = label;
            this.iconId = iconId;
            this.currentValue = currentValue;
            this.nextValue = nextValue;
            this.maxValue = maxValue;
            this.type = type;
        }
    }

    [SerializeField]
    private UILabel label;

    [SerializeField]
    private UIIcon icon;

    [SerializeField]
    private UIProgressBar currentBar;

    [SerializeField]
    private UIProgressBar nextBar;

    public void SetUp(DescriptorData data)
    {
        label.Text = data.label;
        icon.Setup(data.iconId);
        currentBar.Value = GetRatio(data.currentValue, data.maxValue);
        nextBar.Value = data.nextValue < 0 ? 0 : GetRatio(data.nextValue, data.maxValue);
    }

    private static float GetRatio(int value, int maxValue)
    {
        return maxValue > 0 ? Mathf.Clamp01((float)value / maxValue) : 0;
    }
}
