/*
 * Lists the user's gizmos and hides any reported as used through chat until the global gizmo data
 * drops them. The chat's GizmoUsed hook adds ids to a pending list. On each display, pending ids
 * already gone from the global data are pruned. The list is rebuilt only when the global count
 * minus the pending count differs from the number shown, and the empty label appears when nothing
 * is listed.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIOracleGizmosListTabContent : MonoBehaviour, IUITabContent {

    [SerializeField] private UILabel noGizmosLabel;
    [SerializeField] private UIScrollList gizmosList;
    [SerializeField] private UIOracleGizmoItem itemGizmoPrefab;
    [SerializeField] private List<UIGizmoDictionaryElement> dictionaryForGizmos;

    private List<string> listedGizmosIds = new List<string>();
    private List<string> beingReportedUsedGizmosIds = new List<string>();

    public bool IsVisible {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    private void Awake() {
        // Assigning the hook replaces any GizmoUsed handler set earlier.
        Locator.Chat.GizmoUsed = SetGizmoAsUsedLocally;
    }

    public void OnDisplay() {
        // Pruning runs only when at least one pending id is missing from the global data.
        if (beingReportedUsedGizmosIds.Count > 0 && HasReportedGizmos()) UpdateLocallyUsedGizmosList();
        if (HasChangedElements()) RefreshList();
        noGizmosLabel.gameObject.SetActive(gizmosList.Count == 0);
    }

    private bool HasChangedElements() {
        // For example, 5 global gizmos, 1 pending and 4 listed gives no rebuild. Only counts are
        // compared, not ids.
        return DragonGlobalParams.Instance.UserGizmosData.Count - beingReportedUsedGizmosIds.Count != listedGizmosIds.Count;
    }

    private void SetGizmoAsUsedLocally(string usedGizmoMessageId) {
        beingReportedUsedGizmosIds.Add(usedGizmoMessageId);
    }

    private bool HasReportedGizmos() {
        foreach (var gizmoId in beingReportedUsedGizmosIds) {
            if (DragonGlobalParams.Instance.UserGizmosData.Find(g => g.Id.Equals(gizmoId)) == null)
                return true;
        }
        return false;
    }

    private void UpdateLocallyUsedGizmosList() {
        // Drops pending ids that the global data no longer contains, since those gizmos are
        // already gone there.
        beingReportedUsedGizmosIds.RemoveAll(gId => DragonGlobalParams.Instance.UserGizmosData.Find(g => g.Id.Equals(gId)) == null);
    }

    private void RefreshList() {
        listedGizmosIds.Clear();
        gizmosList.ClearList(true);
        foreach (var gizmo in DragonGlobalParams.Instance.UserGizmosData)
        {
            if (!beingReportedUsedGizmosIds.Contains(gizmo.Id)) AddGizmo(gizmo);
        }
    }

    private void AddGizmo(IGizmoData gizmo) {
        var gizmoName = gizmo.Data.name;
        var item = Instantiate(itemGizmoPrefab) as UIOracleGizmoItem;
        item.SetUp(gizmo, GetGizmoPreview(gizmoName));
        listedGizmosIds.Add(gizmo.Id);
        gizmosList.AddItem(item.gameObject);
    }

    /// <summary>
    /// Returns null when no dictionary entry matches the name, and the item then receives null.
    /// </summary>
    private UIGizmoDictionaryElement GetGizmoPreview(GizmoName name) {
        foreach (var entry in dictionaryForGizmos) {
            if (entry.Name == name) return entry;
        }
        return null;
    }

}
