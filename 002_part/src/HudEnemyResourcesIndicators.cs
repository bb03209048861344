using UnityEngine;

/// <summary>
/// The resources of the raided town on the HUD: for each type shown, how much is left to steal and
/// how much has been stolen.
/// </summary>
public class HudEnemyResourcesIndicators : MonoBehaviour
{
    [SerializeField]
    private ResourceType[] resourceTypes = new ResourceType[] { ResourceType.Lumber, ResourceType.Iron, ResourceType.Brightsteel };
    [SerializeField]
    private UILabel[] availableLabels = new UILabel[0];
    [SerializeField]
    private UILabel[] stolenLabels = new UILabel[0];

    private void Update()
    {
        EnemyKingdomManager manager = EnemyKingdomManager.Instance;
        if (manager == null)
        {
            return;
        }
        for (int i = 0; i < resourceTypes.Length; i++)
        {
            int resourceType = (int)resourceTypes[i];
            SetLabel(availableLabels, i, manager.RaidResources.GetAvailableAmount(resourceType));
            SetLabel(stolenLabels, i, manager.RaidResources.GetStolenAmount(resourceType));
        }
    }

    private static void SetLabel(UILabel[] labels, int index, int amount)
    {
        if (index < labels.Length && labels[index] != null)
        {
            labels[index].Text = amount.ToString();
        }
    }
}
