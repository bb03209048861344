/*
 * Title widget whose visibility is its GameObject's active state, labelled with the localised
 * dragon name for a dragon's subtype and family.
 */
using UnityEngine;

public class UIDragonTitle : UIWidget
{
	[SerializeField] SpriteText nameLabel;
	
	public override bool IsVisible {
		get { return gameObject.activeInHierarchy; }
		set { gameObject.SetActive( value ); }
	}
	protected override void InitializeComponents()
	{
	}
		
	public void Setup(DragonAtEnemyKingdom dragon)
	{
		nameLabel.Text = DragonHelpers.GetLocalizedDragonName(dragon.DragonSubtype, dragon.Family);
	}
}
