using UnityEngine;

/// <summary>
/// One gizmo of the player's gifts list: the gizmo's name and picture and who sent it.
/// </summary>
public class UIOracleGizmoItem : MonoBehaviour
{
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel senderLabel;
    [SerializeField] private SimpleSprite previewSprite;

    /// <summary>
    /// A null preview keeps the picture the item had.
    /// </summary>
    public void SetUp(IGizmoData gizmo, UIGizmoDictionaryElement preview)
    {
        nameLabel.Text = Locator.ReadableNameProvider.GetGizmoNameForUI(gizmo.Data.name.ToString());
        senderLabel.Text = gizmo.SenderName;

        if (preview != null)
        {
            previewSprite.GetComponent<Renderer>().sharedMaterial = preview.Preview;
        }
    }
}
