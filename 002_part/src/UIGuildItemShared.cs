/*
 * Honor label and two backgrounds of a guild list row. Only one background is active at a time,
 * normal from Awake; IsSelected reads the selected one, and Selected sets it like IsSelected set
 * to true.
 */
using UnityEngine;

public class UIGuildItemShared : MonoBehaviour 
{
	[SerializeField] private UILabel amountHonor; 
	[SerializeField] private UIFlexibleContainer normalBg; 
	[SerializeField] private UIFlexibleContainer selectedBg;
	
	void Awake()
	{
		selectedBg.gameObject.SetActive(false); 
		normalBg.gameObject.SetActive(true);
	}
	
	public bool IsSelected
	{
		get { return selectedBg.gameObject.activeSelf; }
		set 
		{ 
			selectedBg.gameObject.SetActive(value); 
			normalBg.gameObject.SetActive(!value); 
			
		}
	}


	public void SetAmountHonorLabel(string amount)
	{
		amountHonor.Text  = amount;
	}

	
	public void Selected()
	{
		normalBg.gameObject.SetActive(false); 
		selectedBg.gameObject.SetActive(true);
	}
	
}
