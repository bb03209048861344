/*
 * At wake, replaces both prefab fields with new instances parented to this object at local origin,
 * so later reads of these fields reach the live copies.
 */
using UnityEngine;

[AddComponentMenu("UI/Summon Message Container")]
public class TroopsManager : MonoBehaviour
{
	public GameObject troopsMessage;
    public UITroopInfo messageUnitsInfo;

	private void Awake()
	{
		troopsMessage = Object.Instantiate(troopsMessage) as GameObject;
		troopsMessage.transform.parent = transform;
		troopsMessage.transform.localPosition = Vector3.zero;

        messageUnitsInfo = Object.Instantiate(messageUnitsInfo) as UITroopInfo;
        messageUnitsInfo.transform.parent = transform;
        messageUnitsInfo.transform.localPosition = Vector3.zero;
	}
}
