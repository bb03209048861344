/*
 * A wandering obstacle in the player's kingdom that is removed by hunting. The shared behavior
 * owns the model, walker and animations, and BasicInfo is read from the model it creates.
 * GetRemoveConditions picks a free trap tile. TryRemove then queues the hunt transaction, spends
 * the removal cost, creates a trap on that tile and walks the model to it. When the model arrives,
 * Update pauses the walker, lets the trap place its victim and destroys the model.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaceableMovingObstaclesForKingdomBase : PlaceableMovingObstacle
{
    [SerializeField]
    protected ElementSelectionEffect selectionEffects;
    [SerializeField]
    private MovingObstacleSharedBehavior behavior = null;

    private Tile trapLowestTile;
    private PlaceableTrapObstacle trap;

    private bool hasCaptureStarted = false;


    public override ElementSelectionEffect SelectionEffects
    {
        get { return this.selectionEffects; }
    }

    public override Transform MainModel
    {
        get { return this.behavior.AssetsInstance.gameObject.transform; }
    }

    protected override float YPositionHud
    {
        get { return this.behavior.Walker.PathFinding.NavAgent.height; }
    }

    protected override void Awake()
    {
        base.Awake();
        this.behavior.Initialize(this.transform);
        // Must follow Initialize, which creates the model instance that carries the
        // BasicElementInfo.
        this.BasicInfo = this.behavior.AssetsInstance.gameObject.GetComponent<BasicElementInfo>();
    }

    public override void OnLoaded(ElementLoadingData data)
    {
        this.behavior.OnLoaded(this.parent);
        base.OnLoaded(data);
    }

    public override void OnSelected()
    {
        this.behavior.Walker.IsPaused = true;
        // Avoidance priority 0 is the highest for a NavMeshAgent, so other agents steer around the
        // selected one.
        this.behavior.Walker.PathFinding.NavAgent.avoidancePriority = 0;
        base.OnSelected();
    }
	
    public override void OnDeselected()
    {
        this.behavior.Walker.SetRandomAvoidancePriority();
        this.behavior.Walker.IsPaused = false;
        // Snaps the owner back onto the model's origin, since it is a child of the model.
        this.transform.localPosition = Vector3.zero;
        base.OnDeselected();
    }
	
    protected override void Update()
    {
        base.Update();
        if (this.IsLoaded)
        {
            this.behavior.Update();

            // Reaching the target here means reaching the tile center, because WalkTo sets the
            // stopping distance to 0.
            if (this.hasCaptureStarted && this.behavior.Walker.PathFinding.HasReachedTarget)
            {
                this.behavior.Walker.IsPaused = true;
                this.trap.InstanceVictim();
                Destroy(this.behavior.AssetsInstance.gameObject);
            }
        }
    }
	
    private void OnDrawGizmos()
    {
        this.behavior.OnDrawGizmos();
    }

    protected override List<ContextualBarButtonData> CreateContextualButtons()
    {
        List<ContextualBarButtonData> requiredContextualButtons = base.CreateContextualButtons();

        this.AddRemoveButton(requiredContextualButtons);

        return requiredContextualButtons;
    }

    private void AddRemoveButton(List<ContextualBarButtonData> requiredContextualButtons)
    {
        int type = UIWrapper.Instance.GetRemoveMovingButtonType();
        ContextualBarButtonData buttonData = UIWrapper.Instance.GetContextualBarButtonData(type);
        // The remove button shows the same cost that SpendResource later deducts.
        buttonData.cost = this.BasicObstacleInfo.RemoveCost;

        requiredContextualButtons.Add(buttonData);
    }

    protected override RemoveConditions GetRemoveConditions()
    {
        var conditions = new HuntConditions();
        // This is the only place trapLowestTile is set; TryRemove, the transaction and the trap
        // loading data all reuse the tile chosen here.
        this.CalcFreeTile();

        conditions.lowestTileRow = this.trapLowestTile.row;
        conditions.lowestTileColumn = this.trapLowestTile.column;
        conditions.size = this.Size;

        return conditions;
    }

    private void CalcFreeTile()
    {
        CaptureObstacleLocationSelector freeTileSelector = new CaptureObstacleLocationSelector();
        this.trapLowestTile = freeTileSelector.CalculateBestLowestTile(this);
    }

    public override void TryRemove(bool boughtMissingResource)
    {
        // The transaction is queued and the cost spent before the trap exists; the cost is spent
        // whether or not the missing resource was bought.
        this.EnqueueObstacleRemoveTransaction(boughtMissingResource);
        MyTownManager.Instance.ClearSelected(this);
        this.Capture();
    }

    private TrapObstacleLoadingData CreateLoadingData()
    {
        TrapObstacleLoadingData data = new TrapObstacleLoadingData();
        data.lowestTile = this.trapLowestTile;
        data.subtype = ObstacleSubtype.TrapAvatar;
        // The victim is this obstacle's subtype, which TrapObstacleBasicInfo uses to look up
        // removal time and cost.
        data.Victim = this.subtype;
        data.id = this.BasicInfo.ElementID;
        // The hunting timer runs for this obstacle's removal time.
        data.timeGate.Start(TimeGateType.Hunting, this.BasicObstacleInfo.RemovalTime);
        data.reward = this.BasicObstacleInfo.Reward;

        return data;
    }
	
    private void Capture()
    {
        this.trap = 
            MyTownManager.Instance.CreateTrap(this.CreateLoadingData()).ElementBehaviour as PlaceableTrapObstacle;
        this.trap.TryAddCatchNotification();
        // The flag is set after the trap is assigned, so the arrival check in Update always has a
        // trap to call.
        this.hasCaptureStarted = true;

        Vector3 destination = MyTownManager.Instance.LevelAttributes.gridAttributtes.GetTileCenter(this.trapLowestTile);
        this.WalkTo(destination);
        MyTownManager.Instance.HuntObstacleEffects.PlaySetTrapSound(this.trap.BasicObstacleInfo);

        this.TrackRemovingObstacleResources();
    }

    private void WalkTo(Vector3 destination)
    {
        this.behavior.Walker.PathFinding.StoppingDistance = 0;
        // Stops the random walk from choosing a new destination, and unpauses in case selection
        // paused it.
        this.behavior.Walker.CanCalculateNewDestination = false;
        this.behavior.Walker.IsPaused = false;
        this.behavior.Walker.PathFinding.GoTowardTarget(destination);
    }
	
    private void EnqueueObstacleRemoveTransaction(bool boughtMissingResource)
    {
        ITransactionFactory transactionFactory = Locator.TransactionFactory;
        var transaction =
            transactionFactory.GetHuntObstacleTransaction(this.BasicInfo.ElementID, this.trapLowestTile, boughtMissingResource);

        Locator.Transactions.EnqueueTransaction(transaction);

        this.SpendResource();
    }

    private void SpendResource()
    {
        int resourceType = this.BasicObstacleInfo.RemoveCost.resourceType;
        int amount = this.BasicObstacleInfo.RemoveCost.amount;

        MyTownManager.Instance.ResourceContainers.Spend(resourceType, amount);
    }

    private void TrackRemovingObstacleResources()
    {
        var tracker = new TrackerForResources(Locator.TrackingAPI);
        var resourceType = GlobalParams.Instance.GameInfo.GetResourceName(this.BasicObstacleInfo.RemoveCost.resourceType);
        // The subtype is reported by its enum name.
        var obstacleType = ((ObstacleSubtype)this.BasicObstacleInfo.Subtype).ToString();

        tracker.RemoveObstacles(resourceType, obstacleType, this.BasicObstacleInfo.RemoveCost.amount);
    }

    public override void SetPosition(Vector3 position)
    {
        // Moves the obstacle through the path finder's Warp instead of the base positioning.
        this.behavior.Walker.PathFinding.Warp(position);
    }
}
