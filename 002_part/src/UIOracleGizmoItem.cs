using UnityEngine;

/// <summary>
/// One gizmo of the player's gifts list: the gizmo's name and picture, who sent it, and the button
/// that uses it.
/// </summary>
[RequireComponent(typeof(UIListItemContainer))]
public class UIOracleGizmoItem : MonoBehaviour
{
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel senderLabel;
    [SerializeField] private SimpleSprite previewSprite;
    [SerializeField] private UIButtonBase useButton;

    private IGizmoData gizmo;

    private void Awake()
    {
        useButton.Pressed += OnUseButtonPressed;
    }

    /// <summary>
    /// A null preview keeps the picture the item had.
    /// </summary>
    public void SetUp(IGizmoData gizmo, UIGizmoDictionaryElement preview)
    {
        this.gizmo = gizmo;
        nameLabel.Text = Locator.ReadableNameProvider.GetGizmoNameForUI(gizmo.Data.name.ToString());
        senderLabel.Text = gizmo.SenderName;

        if (preview != null)
        {
            previewSprite.GetComponent<Renderer>().sharedMaterial = preview.Preview;
        }
    }

    /// <summary>
    /// The gizmos window closes so that the player can tap the building that gets the gizmo.
    /// </summary>
    private void OnUseButtonPressed(IPressable button)
    {
        Locator.UIForMyTown.ServiceLocator.GetService<UIGizmos>().Close();
        GizmosPlacer.Instance.PlaceGizmo(new EggHeater(gizmo.Data, gizmo.Id));
    }
}
