/*
 * Shared movement and animation for a wandering obstacle. Initialize instantiates the model prefab
 * and puts the owner under it. OnLoaded starts the random walker on the model's NavMeshAgent,
 * using a jump for link crossings. Update moves the walker and chooses walk or idle clips. Calls
 * must follow that order, since each step uses what the previous one created.
 */
using UnityEngine;
using System;

[Serializable]
public class MovingObstacleSharedBehavior
{
    [SerializeField]
    private RandomWalkerForTown walker = null;

    [SerializeField]
    private ObstacleModelData assetsPrefab = null;
    private ObstacleModelData assetsInstance = null;

    private Animation myAnimation = null;
    private string currentAnimName;
    private float nextTimeToIdleAnim;

    public ObstacleModelData AssetsInstance
    {
        get { return this.assetsInstance; }
    }

    public RandomWalkerForTown Walker
    {
        get { return this.walker; }
    }

    public void Initialize(Transform parentObstacle)
    {
        this.CreateAssetInstance(parentObstacle);
        this.currentAnimName = this.assetsInstance.IdleAnimName1;
        // Setting the next idle time to now makes the first update pick an idle clip at once.
        this.nextTimeToIdleAnim = Time.time;

        this.myAnimation = (Animation)this.assetsInstance.GetComponentInChildren(typeof(Animation));
        // The jump plays on layer 1, so CrossFade calls on the default layer for walk and idle do
        // not stop it.
        this.myAnimation[this.assetsInstance.JumpAnimeName].layer = 1;
    }

    public void OnLoaded(Transform parent)
    {
        this.assetsInstance.AdjustForGraphicQuality();
        this.walker.Initialize(this.assetsInstance.transform, parent, this.assetsInstance.GetComponent<UnityEngine.NavMeshAgent>(), GetLinkTraversalByJumping());
        this.walker.PathFinding.LinkTraversalStarted += this.StartJump;
    }

    private LinealNavMeshLinkTraversal GetLinkTraversalByJumping()
    {
        // A link crossing lasts as long as the jump clip.
        return new LinealNavMeshLinkTraversal(this.myAnimation[this.assetsInstance.JumpAnimeName].length);
    }

    void StartJump(Vector3 startPosition, Vector3 endPosition)
    {
        this.myAnimation.CrossFade(this.assetsInstance.JumpAnimeName);
    }

    private void CreateAssetInstance(Transform parentObstacle)
    {
        this.assetsInstance = (ObstacleModelData)GameObject.Instantiate(this.assetsPrefab);
        // The owner becomes a child of the moving model and sits at its origin, so it follows
        // wherever the walker moves the model.
        parentObstacle.parent = this.assetsInstance.transform;
        parentObstacle.localPosition = Vector3.zero;
    }

    public void Update()
    {
        this.walker.Update();
        this.UpdateAnim();
    }

    private void UpdateAnim()
    {
        this.UpdateAnimName();
        this.myAnimation.CrossFade(this.currentAnimName, 0.5f);
    }

    private void UpdateAnimName()
    {
        if (this.walker.CurrentSpeed > 0.1f)
        {
            this.currentAnimName = this.assetsInstance.WalkAnimName;
            // Zeroing the timer makes an idle be chosen on the first frame the speed drops to 0.1
            // or below.
            this.nextTimeToIdleAnim = 0;
        }
        else if (this.nextTimeToIdleAnim <= Time.time)
        {
            // Range(0, 100) yields 0 to 99, so idle 1 is chosen 80% of the time. Idle 1 then waits
            // 0 to 29 extra seconds: a 2 s clip at time 10 with an extra 5 is reconsidered at 17.
            this.currentAnimName = UnityEngine.Random.Range(0, 100) < 80 ? this.assetsInstance.IdleAnimName1 : this.assetsInstance.IdleAnimName2;
            this.nextTimeToIdleAnim = this.myAnimation[this.currentAnimName].length + Time.time;
            this.nextTimeToIdleAnim += this.currentAnimName == this.assetsInstance.IdleAnimName1 ? UnityEngine.Random.Range(0, 30) : 0;
        }
    }

    public void OnDrawGizmos()
    {
        this.walker.OnDrawGizmos();
    }
}
