/*
 * Shows one replay participant's honor as a signed number, set once in Start. The value is the
 * size of the raid's honor change, negated for the losing side. The attacker counts as winning
 * when any stars were awarded.
 */
using UnityEngine;


public class HudReplayPlayerHonor : MonoBehaviour
{
	
	[SerializeField]
	private bool isAttakerPlayer;

	
	[SerializeField]
	private UILabel honorLabel;
	
	
	protected bool HasBeenWonAttacker
	{
		get
		{
			if ((ReplayKingdomManager.Instance != null))
			{
				return ReplayKingdomManager.Instance.AwardedStars > 0;
			}
			
			return false;
		}
	}
	
	protected virtual int PlayerHonor
	{
		get
		{
			int honorPlayed = this.GetHonorPlayed();
			
			bool negativeHonorForAttacker = this.isAttakerPlayer && !this.HasBeenWonAttacker;
			bool negativeHonorForDefender = !this.isAttakerPlayer && this.HasBeenWonAttacker;
			
			// Example: HonorGained -12 gives 12. An attacker with zero stars shows -12, and the
			// defender shows 12.
			return (negativeHonorForAttacker || negativeHonorForDefender) ? -honorPlayed : honorPlayed;
		}
	}
	
	private int GetHonorPlayed()
	{
		if ((ReplayKingdomManager.Instance != null) && ReplayKingdomManager.Instance.RaidResults != null)
		{
			int honorGained = ReplayKingdomManager.Instance.RaidResults.HonorGained;
			
			// Only the size is kept; PlayerHonor decides the sign.
			return (honorGained < 0) ? -honorGained : honorGained;
		}
		
		return 0;
	}
	
	private void Start()
	{
		((SpriteText)this.honorLabel).Text = this.PlayerHonor.ToString();
	}
}
