/*
 * ScriptableObject asset with fixed tutorial settings: a user-name localization key, the raid
 * family, reward amounts, the initial dragon, a single-player name key and moving obstacles. It is
 * loaded lazily from Resources by ASSET_NAME and cached in a static field. Every member is exposed
 * through a read-only property.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialInformation : ScriptableObject
{
	public const string ASSET_NAME = "TutorialInformation";
	
	/// <summary>
	/// Cached asset; it stays null until the first Instance read loads it.
	/// </summary>
	private static TutorialInformation instance;

	[SerializeField] string keyUserName;
	[SerializeField] DragonFamily raidFamily;
	[SerializeField] int xp;
	[SerializeField] int amber;
	[SerializeField]int lumberToAddAfterTutorial;
	[SerializeField]int ironToAddAfterTutorial;
	[SerializeField]int honor;

	[SerializeField] DragonSubtype initialDragonSubType;
	[SerializeField] DragonType initialDragonType;
	[SerializeField] DragonFamily initialDragonFamily;
	[SerializeField] string keySinglePlayerName;
	/// <summary>
	/// The field initializer means a fresh instance starts with an empty list rather than null.
	/// </summary>
	[SerializeField] List<ObstacleLoadingData> movingObstacles = new List<ObstacleLoadingData>();



	public static TutorialInformation Instance {
		get {
			if (instance == null) {
				// The as cast yields null instead of throwing when the loaded asset is missing or
				// of another type, and a null result makes the next access try loading again.
				instance = Resources.Load (ASSET_NAME) as TutorialInformation;
			}
			return instance;
		}
	}

	public string UserName{
		// Localized on every read; the result is not cached.
		get{ return UITools.GetLocalizedCopy (keyUserName); }
	}

	public DragonFamily RaidFamily{
		get { return raidFamily; }
	}
	public int Xp{
		get { return xp; }
	}
	public int Amber{
		get { return amber; }
	}
	public int LumberToAddAfterTutorial{
		get { return lumberToAddAfterTutorial; }
	}
	public int IronToAddAfterTutorial{
		get { return ironToAddAfterTutorial; }
	}
	public int Honor{
		get { return honor; }
	}

	public DragonSubtype InitialDragonSubType{
		get { return initialDragonSubType; }
	}
	public DragonType InitialDragonType{
		get { return initialDragonType; }
	}
	public DragonFamily InitialDragonFamily{
		get { return initialDragonFamily; }
	}
	/// <summary>
	/// Returned as the raw key, unlike UserName, which localizes its key.
	/// </summary>
	public string KeySinglePlayerName{
		get { return keySinglePlayerName; }
	}

	public List<ObstacleLoadingData> MovingObstacles {
		// Returns the list itself, so changes made by callers alter the loaded asset's data in
		// memory.
		get { return movingObstacles; }
	}
}
