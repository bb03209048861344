/*
 * Controls a gnome worker that travels between its chalet and the element it builds. Initialize
 * places it hidden at the chalet, Employ sends it running to the closest work spot, and Release
 * walks it back. Each frame the walker moves it and UpdateAnimation picks a clip from the walker
 * state and chalet availability. Relocation callbacks pause the walker while its target moves and
 * re-send it afterwards.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class DragonGnome : Gnome {
    [SerializeField]
    private GnomeWalker walker;
    [SerializeField]
    private string workAnimName;
    [SerializeField]
    private string runAnimName;
    [SerializeField]
    private string walkAnimName;
    [SerializeField]
    private string idleAnimName;
    [SerializeField]
    private Renderer shadowRenderer;
    [SerializeField]
    private float walkSpeed = 3;
    [SerializeField]
    private float runSpeed = 8;

    private Animation myAnimation;
    private PlaceableGnomeChalet gnomeChalet;

    private Vector3 ChaletPosition {
        get { return gnomeChalet.MyTransform.position; }
    }

    private void Awake() {
        myAnimation = (Animation)GetComponentInChildren(typeof(Animation));
        // The shadow is drawn only when the device reports high graphic quality.
        shadowRenderer.enabled = Locator.DeviceInfo.IsGraphicQualityHigh;
    }

    public override void Initialize(PlaceableBuilderBuilding builderBuilding) {
        gnomeChalet = builderBuilding as PlaceableGnomeChalet;
        SetParentObject("Gnomes");
        transform.position = ChaletPosition;
        walker.Initialize(transform, GetComponent<NavMeshAgent>(), new NavMeshLinkTraversalByJumping());
        gameObject.SetActive(false);
    }

    private void SetParentObject(string objectName) {
        // Reuses a scene object with this name as parent, creating it on first use so gnomes share
        // one grouping object.
        GameObject foundParent = GameObject.Find(objectName);
        if (foundParent == null) {
            foundParent = new GameObject(objectName);
        }
        transform.parent = foundParent.transform;
    }

    // Update is called once per frame
    private void Update () {
        walker.Update();
        UpdateAnimation();
    }

    /// <summary>
    /// Order matters: a paused gnome idles, a moving one walks when the chalet is free (heading
    /// home) or runs when busy (heading to work), and an arrived one works while busy. An arrived
    /// gnome with a free chalet is home, so it frees the chalet visually and deactivates.
    /// </summary>
    private void UpdateAnimation() {
        if (walker.IsPaused) {
            myAnimation.CrossFade(idleAnimName);
            if (!gnomeChalet.IsAvailable)
                LookAtElementToWorkOn();
        }
        else if (!walker.PathFinding.HasReachedTarget) {
            if (gnomeChalet.IsAvailable)
                myAnimation.CrossFade(walkAnimName);
            else
                myAnimation.CrossFade(runAnimName);
        }
        else if (!gnomeChalet.IsAvailable) {
            myAnimation.CrossFade(workAnimName);
            LookAtElementToWorkOn();
        }
        else {
            gnomeChalet.SetVisualAvailability(true);
            gameObject.SetActive(false);
        }
    }

    private void LookAtElementToWorkOn() {
        transform.LookAt(gnomeChalet.ElementToWorkOn.MyTransform);
    }

    public override void Employ(PlaceableElement element, bool isLoadingTown) {
        gnomeChalet.SetVisualAvailability(false);
        Vector3 targetPos = GetNearestPositionForGnome(element);
        // While the town is loading the gnome is placed on the spot at once, and GoTo still runs
        // with zero stopping distance.
        if (isLoadingTown) {
            transform.position = targetPos;
        }
        GoTo(targetPos, runSpeed, 0f);
    }

    public override void Release() {
        GoTo(ChaletPosition, walkSpeed, 1f);
    }

    private void GoTo(Vector3 targetPosition, float speed, float stoppingDistance) {
        targetPosition.y = 0f;
        walker.PathFinding.StoppingDistance = stoppingDistance;
        walker.GoToTarget(targetPosition, speed);
    }

    public void OnRelocationStarted(PlaceableElement relocatedElement) {
        // Pauses if the moved element is its current job, or if the chalet itself moves while it
        // is free.
        if (gnomeChalet.IsWorkingOn(relocatedElement) || ((relocatedElement == gnomeChalet) && gnomeChalet.IsAvailable)) {
            walker.IsPaused = true;
        }
    }

    public void OnRelocationEnded(PlaceableElement relocatedElement) {
        if (walker.IsPaused) {
            walker.IsPaused = false;
            // Re-issuing Employ or Release recomputes the path to the new position of the element
            // or chalet.
            if (gnomeChalet.IsWorkingOn(relocatedElement)) {
                Employ(relocatedElement, false);
            }
            else if ((relocatedElement == gnomeChalet) && gnomeChalet.IsAvailable) {
                Release();
            }
        }
    }

    private Vector3 GetNearestPositionForGnome(PlaceableElement element) {
        Vector3 position = Vector3.zero;
        // Starting at infinity lets the first spot win. An element with no spots yields
        // Vector3.zero.
        float shortestDistance = float.PositiveInfinity;
        foreach (Vector3 elementPosition in element.PositionsForGnome) {
            float dist =Vector3.Distance(transform.position, elementPosition);
            if (dist < shortestDistance) {
                shortestDistance = dist;
                position = elementPosition;
            }
        }
        return position;
    }

    private void OnDrawGizmos() {
        walker.OnDrawGizmos();
    }
}
