/*
 * Draws the trophy row for an achievement. One-time achievements get a single center trophy;
 * progressive ones get left, center and right trophies at slots 0, 1 and 2. Each trophy is
 * instantiated once, placed with the position and scale set for its slot, and appended to
 * trophiesIndicatorsList, which the lighting step then indexes. SetUp creates trophies before
 * lighting them, and the lighting depends on that order.
 */
using UnityEngine;
using System.Collections.Generic;
public class UITrophiesContainer : MonoBehaviour {
	
	[SerializeField] private UITrophyIndicator trophyPrefabCenter;
	[SerializeField] private UITrophyIndicator trophyPrefabLeft;
	[SerializeField] private UITrophyIndicator trophyPrefabRight;

	/// <summary>
	/// Indexed by slot, so position and scale need entries up to index 2 for progressive rows and
	/// index 1 for the one-time center trophy.
	/// </summary>
	[SerializeField] List<Vector3> trophiesPosition;
	[SerializeField] List<Vector3> trophiesRotation;
	[SerializeField] List<Vector3> trophiesScale;

	/// <summary>
	/// Trophies in creation order; for a newly built progressive row this is left, center, right,
	/// so lighting by index goes left to right.
	/// </summary>
	[SerializeField] List<UITrophyIndicator> trophiesIndicatorsList;
	
	private TrophiesContainerData  data;
	
	private UITrophyIndicator trophyCenter;
	private UITrophyIndicator trophyLeft;
	private UITrophyIndicator trophyRight;

	public void SetUp(TrophiesContainerData data)
	{
		this.data = data;
		RefreshTrophies (  );
		ValidateCompleteAchivement();
	}
	
	private void RefreshTrophies()
	{
		// A one-time row passes its active count, 1, as the slot, so its trophy uses the center
		// slot's position and scale.
		if(data.AchievementType == AchievementType.OneTime)
		{
			RefreshTrophyIndicator(  data.NumberTrophiesActives );
		}
		else if(data.AchievementType == AchievementType.Progresive)
		{
			for(int position = 0; position < data.NumberTrophiesActives; position ++)
			{
				ValidateTrophyIndicator (  position  );
			}
		}

	}

	private void ValidateCompleteAchivement ()
	{
		if(data.AchievementType == AchievementType.Progresive)
		{
			// Three acquired lights every active trophy; otherwise the first
			// NumberTrophiesAcquired trophies are lit, so 2 lights left and center. Trophies past
			// that count are not touched here.
			if(data.NumberTrophiesAcquired == 3)
			{
				for(int position = 0; position < data.NumberTrophiesActives; position ++)
				{
					trophiesIndicatorsList[position].Setup(true);
				}
			}
			else
			{
				for(int position = 0; position < data.NumberTrophiesAcquired; position ++)
				{
					trophiesIndicatorsList[position].Setup(true);
				}
			}
		}
		else if(data.AchievementType == AchievementType.OneTime && data.NumberTrophiesAcquired == 1)
		{
			trophiesIndicatorsList[data.NumberTrophiesAcquired -1].Setup(true);
		}
	}
	
	/// <summary>
	/// Maps slot 0 to the left trophy, 1 to the center and 2 to the right; other slots create
	/// nothing.
	/// </summary>
	private void ValidateTrophyIndicator (int positionIndex)
	{
		switch(positionIndex)
		{
		case 0:
			CreateTrophyIndicatorLeft ( positionIndex );
			break;
			
		case 1:
			RefreshTrophyIndicator ( positionIndex );
			break;
			
		case 2:
			CreateTrophyIndicatorRight ( positionIndex );
			break;
		}
	}
	
	/// <summary>
	/// Creates the center trophy; the slot passed on the first call decides its placement, since
	/// later calls return early.
	/// </summary>
	private void RefreshTrophyIndicator (int positionIndex)
	{
		if(trophyCenter == null)
		{
			trophyCenter = Instantiate(trophyPrefabCenter) as UITrophyIndicator;
			RepositionTrophie(trophyCenter, positionIndex);
			trophiesIndicatorsList.Add(trophyCenter);
		}
	}
	
	private void CreateTrophyIndicatorLeft (int positionIndex)
	{
		if(trophyLeft == null)
		{
			trophyLeft = Instantiate(trophyPrefabLeft) as UITrophyIndicator;
			RepositionTrophie(trophyLeft, positionIndex);
			trophiesIndicatorsList.Add(trophyLeft);
		}
		
	}
	
	private void CreateTrophyIndicatorRight (int positionIndex)
	{
		if(trophyRight == null)
		{
			trophyRight = Instantiate(trophyPrefabRight) as UITrophyIndicator;
			RepositionTrophie(trophyRight,  positionIndex);
			trophiesIndicatorsList.Add(trophyRight);
		}
	}
	
	/// <summary>
	/// Parents the trophy to this container, then applies that slot's local position and scale.
	/// </summary>
	private  void RepositionTrophie(UITrophyIndicator trophy, int positionIndex)
	{
		trophy.transform.parent = this.transform;
		trophy.transform.localPosition = trophiesPosition[positionIndex];
		trophy.transform.localScale = trophiesScale[positionIndex];
	}
}

/// <summary>
/// Plain values passed from a row to the trophy container; the acquired count stays 0 when not set.
/// </summary>
public class TrophiesContainerData
{
	private AchievementType  achievementType; 
	private int numberTrophiesAcquired;
	private int numberTrophiesActives;

	public AchievementType AchievementType 
	{
		get {return achievementType;}
		set {achievementType = value;}
	}

	public int NumberTrophiesAcquired
	{
		get {return numberTrophiesAcquired;}
		set {numberTrophiesAcquired = value;}
	}
	public int NumberTrophiesActives
	{
		get {return numberTrophiesActives;}
		set {numberTrophiesActives = value;}
	}
}
