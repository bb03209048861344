/*
 * After the base press handling, finds UITroopsManager by name, shows its troop info panel and
 * fills it with this troopSubtype's general data, passing false.
 */
using UnityEngine;

[AddComponentMenu("UI/Contextual Information Button")]
public class SummonUnitsInfoButton : UIContextualTroopsInfoButton 
{
    protected override void OnButtonPressed()
    {
        base.OnButtonPressed();
        GameObject.Find("UITroopsManager").GetComponent<UITroopsManager>().messageUnitsInfo.IsVisible = true;
        GameObject.Find("UITroopsManager").GetComponent<UITroopsManager>().messageUnitsInfo.TroopSetUp( MyKingdomManagerBase.Instance.TroopAssets.GetGeneralData( (TroopSubtype)troopSubtype ), false );
    }
}
