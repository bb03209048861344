/*
 * Turns taps in the raid view of an enemy town into dragon commands. ProcessInput reacts only to a
 * released tap and passes it to ProcessTap. ProcessTap tries three things in turn: select a player
 * dragon, aim the selected living dragon at an enemy building, and fly that dragon to the tapped
 * floor point. Selection state lives in an ElementSelectionHelper, and its events are forwarded as
 * DragonSelected and DragonDeselected. Initialize must run before use, because it replaces the
 * helper and subscribes to its events.
 */
using UnityEngine;
using System;

[Serializable]
public class InputHelperForRaidInTownView
{
    /// <summary>
    /// Localization key of the alert shown when a tap lands outside the gameplay area.
    /// </summary>
    private const string DRAGON_MOVEMENT_INVALID_POSITION = "DRAGON_MOVEMENT_INVALID_POSITION";

    public event Action<DragonAtEnemyKingdom> DragonSelected;
    public event Action<DragonAtEnemyKingdom> DragonDeselected;

    private ElementSelectionHelper<DragonAtEnemyKingdom> selectionHelper = new ElementSelectionHelper<DragonAtEnemyKingdom>();

    public DragonAtEnemyKingdom SelectedDragon
    {
        get { return selectionHelper.SelectedElement; }
    }

    public bool SelectedDragonIsAlive
    {
        get { return SelectedDragon != null && SelectedDragon.IsDead == false; }
    }

    public void Initialize()
    {
        // The helper created by the field initializer is discarded here. Any selection made before
        // Initialize is lost, and calling Initialize again clears the current selection.
        selectionHelper = new ElementSelectionHelper<DragonAtEnemyKingdom>();
        selectionHelper.ElementSelected += OnElementSelected;
        selectionHelper.ElementDeselected += OnElementDeselected;
    }

    public void SelectDragon(DragonAtEnemyKingdom dragon)
    {
        selectionHelper.SelectElement(dragon);
    }

    private int PlayerLayerMask
    {
        get { return LayerMask.GetMask(Faction.Player.ToString()); }
    }

    private int EnemyLayerMask
    {
        get { return LayerMask.GetMask(Faction.Enemy.ToString()); }
    }

    /// <summary>
    /// The helper's selection event carries no argument, so the newly selected dragon is read back
    /// from SelectedDragon.
    /// </summary>
    private void OnElementSelected()
    {
        if(DragonSelected != null)
        {
            DragonSelected(SelectedDragon);
        }
    }

    private void OnElementDeselected(DragonAtEnemyKingdom obj)
    {
        if(DragonDeselected != null)
        {
            DragonDeselected(obj);
        }
    }

    #region Input

    public void ProcessInput(out bool wasInputConsumed)
    {
        wasInputConsumed = false;

        TouchInfo primaryTouch = InputManager.Instance.InputDevice.PrimaryTouch;

        // Only a tap released this frame counts, and only while the builder input manager allows
        // gameplay single touches. The previous touch position is used as the tap point.
        if (BuilderInputManager.Instance.ShouldProcessGameplaySingleTouches && primaryTouch.ReleasedTapThisFrame)
        {
            ProcessTap(primaryTouch.PreviousTouchPosition, out wasInputConsumed);
        }
    }

    private void ProcessTap(Vector3 touchedScreenPoint, out bool wasInputConsumed)
    {
        // The steps stop at the first one that consumes the tap. A tap on a player dragon wins
        // over a building target, which wins over a move order.
        wasInputConsumed = TrySelectDragon(touchedScreenPoint);

        if (wasInputConsumed == false && SelectedDragonIsAlive)
        {
            wasInputConsumed = TrySetTargetBuilding(SelectedDragon, touchedScreenPoint, IsTargetAlive);
        }

        if (wasInputConsumed == false && SelectedDragonIsAlive)
        {
            wasInputConsumed = MoveDragonToScreenPoint(SelectedDragon, touchedScreenPoint);
        }
    }

    private bool TrySelectDragon(Vector3 touchedScreenPoint)
    {
        // Player dragons are picked with the big sphere-cast radius on the Player layer.
        DragonAtEnemyKingdom dragon = selectionHelper.GetTouchedElement<DragonAtEnemyKingdom>(touchedScreenPoint, PlayerLayerMask, SphereCastRadius.BIG);

        // Tapping the dragon that is already selected consumes the tap without reselecting it, so
        // that tap never turns into a move order.
        if (dragon != null && dragon.Equals(SelectedDragon) == false)
        {
            return selectionHelper.SelectElement(dragon);
        }

        return dragon != null;
    }

    public bool TrySetTargetBuilding(DragonAtEnemyKingdom dragon, Vector3 touchedScreenPoint, Func<AttackableBuildingBase, bool> isValidTarget)
    {
        // Buildings use the extra big radius on the Enemy layer, so taps near a building aim at it
        // rather than move the dragon.
        AttackableBuildingBase target = selectionHelper.GetTouchedElement<AttackableBuildingBase>(touchedScreenPoint, EnemyLayerMask, SphereCastRadius.EXTRA_BIG);

        if (isValidTarget(target))
        {
            dragon.SetNextTarget(target, false);
        }

        // The result depends only on whether a living building was touched, not on isValidTarget.
        // A living building rejected by the check still consumes the tap.
        return target != null && target.IsDead == false;
    }

    private bool IsTargetAlive(AttackableBuildingBase target)
    {
        return target != null && target.IsDead == false;
    }

    private bool MoveDragonToScreenPoint(DragonAtEnemyKingdom dragon, Vector3 touchedScreenPoint)
    {
        // The screen point is projected onto the floor to get the destination.
        Vector3 worldPoint = CameraManager.GetPointInFloorFromScreenPoint(touchedScreenPoint);

        if (IsValidGamePlayArea(worldPoint))
        {
            // Returns true once the move is requested; the result of TryMoveToPoint is not
            // checked.
            dragon.TryMoveToPoint(worldPoint);
            return true;
        }
        else 
        {
            // Outside the gameplay area the dragon stays put and a localized alert is shown
            // instead.
            Locator.UIForEnemyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(DRAGON_MOVEMENT_INVALID_POSITION));
        }

        return false;
    }

    private bool IsValidGamePlayArea(Vector3 point)
    {
        return EnemyTownManager.Instance.LevelAttributes.gridAttributtes.IsPointInGameplayArea(point);
    }
    #endregion
}
