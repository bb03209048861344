/*
 * Drives a dragon shown at the player's kingdom base. On Awake it clones its asset prefab as a
 * child, it takes its identity and types from loading data when spawned, and each frame it lets
 * the movement helper steer it while cross-fading between idle and fly animations. Riders read its
 * transform, animation set and current animation time, and the animation they should play follows
 * whether the helper reports the dragon in its desired position. Awake must run before OnSpawned,
 * OnEvolved or Update, since all of them use the asset instance.
 */
using UnityEngine;

public abstract class DragonAtKingdomBase : MonoBehaviour, IDragonForRider {
    [SerializeField]
    protected DragonGeneralData assetsPrefab;
    [SerializeField]
    private DragonMovementAtKingdomBaseHelper movementHelper;

    private DragonGeneralData assetsInstance;

    public string Id {
        get;
        private set;
    }

    public DragonSubtype Subtype {
        get { return assetsPrefab.Subtype; }
    }

    public DragonGeneralData GeneralDataPrefab {
        get { return assetsPrefab; }
    }

    public DragonPreviewData PreviewData {
        get { return assetsPrefab.PreviewData; }
    }

    protected DragonType BaseType {
        get; private set;
    }

    protected DragonType CurrentType {
        get; private set;
    }

    protected DragonFamily Family {
        get; private set;
    }

    public RiderAnim CurrentRiderAnim {
        get {
            if (movementHelper.IsInDesiredPosition)
                return RiderAnim.DragonIdle;
            else
                return RiderAnim.DragonMoving;
        }
    }

    public Transform ParentTransformForRider {
        get { return transform; }
    }

    public RiderAnimationPackage AnimationPackageForRider {
        get { return assetsInstance.RiderAnimations; }
    }

    public float CurrentAnimTimeForRider {
        // Reads the time of the clip currently chosen by CurrentRiderAnim, so a rider can stay in
        // step with the dragon's own animation.
        get { return assetsInstance.AnimationComponent[CurrentAnimName].time; }
    }

    private string CurrentAnimName {
        get {
            return GetCurrentAnimName(CurrentRiderAnim);
        }
    }

    private void Awake() {
        InstantiateAssets();
        movementHelper.Initialize(this);
    }

    private void InstantiateAssets() {
        assetsInstance = Instantiate(assetsPrefab) as DragonGeneralData;
        assetsInstance.transform.parent = transform;
        assetsInstance.transform.localPosition = Vector3.zero;
    }

    public void OnSpawned(DragonLoadingData loadingData, Vector3 spawnPosition) {
        BaseType = loadingData.BaseType;
        CurrentType = loadingData.CurrentType;
        Family = loadingData.Family;
        Id = loadingData.Id;

        // Keeps the spawn X and Z but forces Y to the configured flight height.
        transform.position = new Vector3(spawnPosition.x, MainConfig.Instance.DragonFlightHeight, spawnPosition.z);

        AsyncSetTexture();
        assetsInstance.PlaySpawnSound();
    }

    public void OnEvolved(DragonType currentType) {
        CurrentType = currentType;
        assetsInstance.LoadTexture(CurrentType);
    }

    protected void AsyncSetTexture() {
        assetsInstance.SetMaterial(Family);
        assetsInstance.LoadTexture(CurrentType);
    }

    private void Update() {
        movementHelper.Update();
        assetsInstance.AnimationComponent.CrossFade(CurrentAnimName);
    }

    private string GetCurrentAnimName(RiderAnim riderAnim) {
        if (riderAnim == RiderAnim.DragonIdle)
            return assetsInstance.ModelData.IdleAnimName;
        else
            return assetsInstance.ModelData.FlyAnimName;
    }
}
