/*
 * Runs the single-player level map. Awake gathers every UIMapButton below this object and listens
 * to their Selected events and to the raid window's visibility. It also marks each level
 * completed, current or locked from story progress. Selecting a level leaves only that button
 * highlighted and shows it in the information panel. MoveToTheCurrentLevel selects the playable
 * level and sets isFindingItem, so the next Update scrolls the list to it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISingleplayerMapManager : MonoBehaviour
{
	[SerializeField]
	private UIScrollList mapList;

	[SerializeField]
	private UIMapInformation mapInformation;

	private List<UIMapButton> mapButtons = new List<UIMapButton>();

	private UIMapButton selectedMapButton;

	private bool isFindingItem;

	private UIMapButton SelectedMapButton
	{
		get
		{
			return selectedMapButton;
		}
		set
		{
			selectedMapButton = value;
			RefreshSelectedElements();
		}
	}

	private UIListItemContainer SelectedItem
	{
		get
		{
			// Reads the list item container on the selected button's parent; its Index is what the
			// scroll uses.
			return selectedMapButton.transform.parent.GetComponent<UIListItemContainer>();
		}
	}

	private void Awake()
	{
		UIMapButton[] componentsInChildren = GetComponentsInChildren<UIMapButton>(true);
		mapButtons.AddRange(componentsInChildren);
		foreach (UIMapButton mapButton in mapButtons)
		{
			mapButton.Selected += OnMapSelected;
		}
		UIGoToRaidWindow service = Locator.UIForMyTown.ServiceLocator.GetService<UIGoToRaidWindow>();
		service.ChangeVisibility += OnGoToRaidWindowChangeVisibility;
		RefreshLevels();
	}

	private void Start()
	{
		MoveToTheCurrentLevel();
	}

	private void Update()
	{
		if (!isFindingItem)
		{
			// With no scroll pending, the position is clamped to 0..1 every frame, so 1.2 after an
			// overscroll becomes 1.
			mapList.ScrollPosition = Mathf.Clamp01(mapList.ScrollPosition);
			return;
		}
		// A pending scroll jumps to the selected item in zero time, then the flag is cleared so it
		// runs once.
		mapList.ScrollToItem(SelectedItem.Index, 0f);
		isFindingItem = false;
	}

	private void OnGoToRaidWindowChangeVisibility(bool isVisible)
	{
		if (isVisible)
		{
			MoveToTheCurrentLevel();
		}
	}

	private void RefreshLevels()
	{
		// With current level 3, levels 1 and 2 become completed, levels 4 and up locked, and level
		// 3 current.
		int currentStoryModeLevel = MyKingdomManagerBase.Instance.CurrentStoryModeLevel;
		SetupCompletedLevels(currentStoryModeLevel);
		SetupLockedLevels(currentStoryModeLevel);
		SetupCurrentLevel(currentStoryModeLevel);
	}

	private void SetupCurrentLevel(int currentLevel)
	{
		UIMapButton uIMapButton = mapButtons.Find((UIMapButton x) => x.MapInformation.LevelNumber == currentLevel);
		if (uIMapButton != null)
		{
			uIMapButton.MapInformation.IsCompleted = false;
			uIMapButton.MapInformation.IsLocked = false;
			uIMapButton.RefreshState();
			// The backing field is set directly, so no unselect pass over the other buttons runs
			// here.
			selectedMapButton = uIMapButton;
		}
	}

	private void SetupCompletedLevels(int currentLevel)
	{
		List<UIMapButton> list = mapButtons.FindAll((UIMapButton x) => x.MapInformation.LevelNumber < currentLevel);
		foreach (UIMapButton item in list)
		{
			item.MapInformation.IsCompleted = true;
			item.MapInformation.IsLocked = false;
			item.RefreshState();
		}
	}

	private void SetupLockedLevels(int currentLevel)
	{
		List<UIMapButton> list = mapButtons.FindAll((UIMapButton x) => x.MapInformation.LevelNumber > currentLevel);
		foreach (UIMapButton item in list)
		{
			item.MapInformation.IsLocked = true;
			item.MapInformation.IsCompleted = false;
			item.RefreshState();
		}
	}

	private void MoveToTheCurrentLevel()
	{
		UIMapButton uIMapButton = mapButtons.Find((UIMapButton x) => !x.MapInformation.IsLocked && !x.MapInformation.IsCompleted);
		if (uIMapButton != null)
		{
			uIMapButton.Select();
		}
		else
		{
			// When no level is playable, the chosen button is the one whose number equals the
			// button count; with 10 buttons that is level 10.
			mapButtons.Find((UIMapButton x) => x.MapInformation.LevelNumber == mapButtons.Count).Select();
		}
		isFindingItem = true;
		RefreshMapInformation();
	}

	private void RefreshMapInformation()
	{
		mapInformation.Setup(selectedMapButton.MapInformation);
	}

	private void RefreshListPosition()
	{
		mapList.PositionItems();
		isFindingItem = false;
	}

	private void OnMapSelected(UIMapButton obj)
	{
		// Reselecting the current button leaves the information panel untouched.
		if (obj != SelectedMapButton)
		{
			SelectedMapButton = obj;
			RefreshMapInformation();
		}
	}

	private void RefreshSelectedElements()
	{
		foreach (UIMapButton mapButton in mapButtons)
		{
			if (mapButton != selectedMapButton)
			{
				mapButton.UnSelect();
			}
		}
	}

	public void DebugUnlockAllLevels()
	{
		foreach (UIMapButton mapButton in mapButtons)
		{
			mapButton.MapInformation.IsLocked = false;
			mapButton.MapInformation.IsCompleted = false;
			mapButton.RefreshState();
		}
	}

	public void SetNameLevel(string keyName)
	{
		mapInformation.SetNameLevel(keyName);
	}
}
