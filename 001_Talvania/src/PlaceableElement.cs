using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The behaviour of an element of the player's own town: it can be selected and moved over the
/// grid. Its data is the basic info found below it, which the town loader gives the saved state.
/// </summary>
public abstract class PlaceableElement : MonoBehaviour
{
	/// <summary>
	/// How far from the element's sides a gnome stands to work on it.
	/// </summary>
	private const float GNOME_DISTANCE_FROM_SIDES = 1f;

	private BasicElementInfo basicInfo;

	#region Properties
	public BasicElementInfo BasicInfo
	{
		get
		{
			if (basicInfo == null)
			{
				basicInfo = GetComponentInChildren<BasicElementInfo>();
			}
			return basicInfo;
		}
		protected set
		{
			// An info kept above the behaviour (a creature's model) finds it only this way.
			basicInfo = value;
			if (value != null)
			{
				value.ElementBehaviour = this;
			}
		}
	}

	public virtual int Subtype
	{
		get { return BasicInfo.Subtype; }
	}

	public int Size
	{
		get { return BasicInfo.Size; }
	}

	public Transform MyTransform
	{
		get { return transform; }
	}

	/// <summary>
	/// True once the element got its saved state.
	/// </summary>
	public bool IsLoaded { get; private set; }

	public bool IsSelected { get; private set; }

	/// <summary>
	/// True while the player drags the element over the grid.
	/// </summary>
	public bool IsMoving { get; private set; }

	/// <summary>
	/// Whether the tiles under the element were free the last time they were checked while it moved.
	/// </summary>
	public bool WasInAValidLocationInLastCheck { get; set; }

	/// <summary>
	/// A helper (a building being placed after its purchase) is only shown, never batched or
	/// faded.
	/// </summary>
	public virtual bool IsHelperElement
	{
		get { return false; }
	}

	/// <summary>
	/// The model that the selection effects act on.
	/// </summary>
	public virtual Transform MainModel
	{
		get { return BasicInfo.NormalModel.transform; }
	}

	public virtual ElementSelectionEffect SelectionEffects
	{
		get { return null; }
	}

	/// <summary>
	/// Height of the element's HUD over its position.
	/// </summary>
	protected virtual float YPositionHud
	{
		get { return 0f; }
	}

	public Vector3 HudBasePosition
	{
		get { return transform.position + new Vector3(0, YPositionHud, 0); }
	}

	/// <summary>
	/// The spots by the middle of the element's sides where a gnome works on it.
	/// </summary>
	public IEnumerable<Vector3> PositionsForGnome
	{
		get { return SceneElementUtils.GetElementSidesCenterPoints(BasicInfo.LowestTile, Size, GNOME_DISTANCE_FROM_SIDES); }
	}

	/// <summary>
	/// The tile under the element's lowest corner where it stands now.
	/// </summary>
	private Tile CurrentLowestTile
	{
		get { return SceneElementUtils.GetElementLowestTile(transform.position, Size); }
	}
	#endregion

	#region Unity Events
	protected virtual void Awake()
	{
		WasInAValidLocationInLastCheck = true;
		if (SelectionEffects != null)
		{
			SelectionEffects.Initialize(this);
		}
	}

	protected virtual void Update()
	{
		if (SelectionEffects != null)
		{
			SelectionEffects.Update(IsSelected);
		}
	}
	#endregion

	#region Loading
	/// <summary>
	/// The element stands on the tiles of its saved state.
	/// </summary>
	public virtual void OnLoaded(ElementLoadingData data)
	{
		SetPosition(SceneElementUtils.GetElementCenterPosition(data.lowestTile, Size));
		IsLoaded = true;
	}

	public virtual void SetPosition(Vector3 position)
	{
		transform.position = position;
	}
	#endregion

	#region Selection
	public virtual void OnSelected()
	{
		IsSelected = true;
		if (SelectionEffects != null)
		{
			SelectionEffects.OnSelected();
		}
	}

	public virtual void OnDeselected()
	{
		if (IsMoving)
		{
			CancelRelocation();
		}
		IsSelected = false;
		if (SelectionEffects != null)
		{
			SelectionEffects.OnDeselected();
		}
	}
	#endregion

	#region Relocation
	/// <summary>
	/// The place the element had when the relocation started, to go back to.
	/// </summary>
	private Vector3 positionBeforeRelocation;

	public virtual void StartRelocation()
	{
		positionBeforeRelocation = transform.position;
		IsMoving = true;
		WasInAValidLocationInLastCheck = true;
		MyTownManager.Instance.BuildersManager.OnRelocationStarted(this);
	}

	/// <summary>
	/// Moves the element so that it stands on the tiles nearest to the point, and checks whether
	/// they are free.
	/// </summary>
	public virtual void Relocate(Vector3 point)
	{
		Tile lowestTile = SceneElementUtils.GetElementLowestTile(point, Size);
		SetPosition(SceneElementUtils.GetElementCenterPosition(lowestTile, Size));
		WasInAValidLocationInLastCheck = IsValidLocation(lowestTile);
	}

	/// <summary>
	/// The element stays where it was dropped when the place is valid, and goes back otherwise.
	/// </summary>
	public virtual void EndRelocation()
	{
		IsMoving = false;
		Tile lowestTile = CurrentLowestTile;
		if (WasInAValidLocationInLastCheck && !Tile.AreTilesEqual(lowestTile, BasicInfo.LowestTile))
		{
			OnRelocated(lowestTile);
		}
		else
		{
			SetPosition(positionBeforeRelocation);
		}
		MyTownManager.Instance.BuildersManager.OnRelocationEnded(this);
	}

	private void CancelRelocation()
	{
		IsMoving = false;
		WasInAValidLocationInLastCheck = true;
		SetPosition(positionBeforeRelocation);
		MyTownManager.Instance.BuildersManager.OnRelocationEnded(this);
	}

	/// <summary>
	/// Inside the gameplay area, on tiles that no other element near the spot takes.
	/// </summary>
	protected virtual bool IsValidLocation(Tile lowestTile)
	{
		Vector3 center = SceneElementUtils.GetElementCenterPosition(lowestTile, Size);
		float radius = TownManager.Instance.ConvertTilesToWorldUnits(Size * 2);
		List<PlaceableElement> others = SceneElementUtils.GetElementsInRadius(center, radius);
		others.RemoveAll(element => element == this);
		return new TakenTilesValidator(others).IsTileInNonTakenValidLocation(lowestTile, Size);
	}

	/// <summary>
	/// The element was dropped on new tiles.
	/// </summary>
	protected virtual void OnRelocated(Tile lowestTile)
	{
		BasicInfo.LowestTile.row = lowestTile.row;
		BasicInfo.LowestTile.column = lowestTile.column;
	}
	#endregion
}
