/*
 * Makes a dragon wander over its own kingdom. Every five to ten seconds by default it picks a
 * random point inside the middle 80 percent of the gameplay area at flight height. Every frame it
 * lets the automatic movement update the shared state, then moves the transform directly.
 */
using UnityEngine;

[System.Serializable]
public class DragonMovementAtKingdomBaseHelper : DragonMovementBaseHelper {
    [SerializeField]
    protected DragonAutomaticMovement automaticMovement;

    private DragonAtKingdomBase parentDragon;
    private float timeForNextDestintaionChange;

    [SerializeField]
    private float destinationChangeMinTime = 5f;
    [SerializeField]
    private float destinationChangeMaxTime = 10f;

    public override DragonAutomaticMovement AutomaticMovement {
        get { return automaticMovement; }
    }

    public void Initialize(DragonAtKingdomBase parentDragon) {
        this.parentDragon = parentDragon;
        Initialize(parentDragon.transform, MainConfig.Instance.DragonFlightHeight);
    }

    public void Update() {
        // The timer starts at zero, so the first Update picks a destination at once.
        if (timeForNextDestintaionChange < Time.time) {
            timeForNextDestintaionChange = Time.time + Random.Range(destinationChangeMinTime, destinationChangeMaxTime);
            automaticMovement.DesiredDragonPosition = CalcRandomTargetPoint();
        }
        UpdateMovementState(1f);
        Move();
    }

    private void Move() {
        // Passing 1 for both limits makes the roll angle equal minus the angular speed in degrees.
        parentDragon.transform.rotation = movementState.GetRotation(1f, 1f);
        parentDragon.transform.position += movementState.CalcDeltaMove(Vector3.forward);
    }

    private Vector3 CalcRandomTargetPoint() {
        GridAttributes gridAttributes = TownManager.Instance.LevelAttributes.gridAttributtes;
        // Center plus or minus 0.4 of the size spans 80 percent per axis; for example, center 0
        // and size 100 give X between -40 and 40.
        Vector3 topRightCorner = gridAttributes.GameplayAreaCenter + gridAttributes.GameplayAreaSize * .4f;
        Vector3 botLeftCorner = gridAttributes.GameplayAreaCenter - gridAttributes.GameplayAreaSize * .4f;

        return new Vector3(Random.Range(botLeftCorner.x, topRightCorner.x),
                           MainConfig.Instance.DragonFlightHeight,
                           Random.Range(botLeftCorner.z, topRightCorner.z));
    }
}
