/*
 * Moves a unit with a NavMeshAgent whose own off-mesh link crossing is turned off. Each Update
 * sets the agent's speed from the base speed and the multiplier, then either advances an active
 * link traversal or, when the agent has reached a link, decides whether to cross it. A link whose
 * attackable parent is alive halts the unit and shows that parent as the blocking wall, unless the
 * unit can jump over walls. While a traversal is active it drives Position, and when it ends it
 * hands control back to the agent. A path to a building can also be computed, together with the
 * first scene link that two following corners match.
 */
using System;
using UnityEngine;

/// <summary>
/// Path finding by a NavMesh agent. Off-mesh links are crossed with the link traversal; a link over
/// a standing wall holds the unit at the wall, unless it can jump over walls.
/// </summary>
[Serializable]
public class NavMeshPathFinding : PathFinding
{
    /// <summary>
    /// Distance within which a path corner counts as the end of a link.
    /// </summary>
    private const float LINK_POINT_TOLERANCE = 0.5f;

    private NavMeshLinkTraversal linkTraversal;
    private float baseSpeed;
    /// <summary>
    /// Set while the unit waits at a link over a living wall. It is cleared when a link is crossed,
    /// or by the getter once the wall is dead.
    /// </summary>
    private AttackableElement currentBlockingWall;

    /// <summary>
    /// Raised with the start and end points when the unit starts crossing a link.
    /// </summary>
    public event Action<Vector3, Vector3> LinkTraversalStarted;

    public NavMeshPathFinding(NavMeshAgent navAgent, NavMeshLinkTraversal linkTraversal)
    {
        NavAgent = navAgent;
        this.linkTraversal = linkTraversal;
        baseSpeed = navAgent.speed;
        // With this off, the agent stops on reaching a link and UpdateOffMeshLink crosses it, so
        // the wall check runs before any crossing.
        NavAgent.autoTraverseOffMeshLink = false;
    }

    public NavMeshAgent NavAgent { get; private set; }

    public override AttackableElement CurrentBlockingWall
    {
        get
        {
            // A wall is dropped here when read rather than when it dies, so a dead wall stops
            // blocking on its next read.
            if (currentBlockingWall != null && currentBlockingWall.IsDead)
            {
                currentBlockingWall = null;
            }
            return currentBlockingWall;
        }
    }

    public override Vector3 NextPathNodePoint
    {
        // While a link is being crossed, the traversal's position stands for the next node in
        // place of the agent's steering target.
        get { return linkTraversal.IsActive ? linkTraversal.Position : NavAgent.steeringTarget; }
    }

    protected override Vector3 Destination
    {
        get { return NavAgent.destination; }
        set
        {
            NavAgent.SetDestination(value);
            // Resume restarts an agent halted by Stop, which setting a new destination does not
            // undo on its own.
            NavAgent.Resume();
        }
    }

    public override float AngularSpeed
    {
        get { return NavAgent.angularSpeed; }
    }

    public override float StoppingDistance
    {
        set { NavAgent.stoppingDistance = value; }
        protected get { return NavAgent.stoppingDistance; }
    }

    /// <summary>
    /// The speed before the troop's multiplier.
    /// </summary>
    public void SetBaseSpeed(float speed)
    {
        baseSpeed = speed;
    }

    public override void Stop(bool canAttack)
    {
        NavAgent.Stop();
        base.Stop(canAttack);
    }

    public override void Warp(Vector3 position)
    {
        NavAgent.Warp(position);
    }

    public override void Update()
    {
        // This is reapplied each frame, so a new multiplier or base speed takes effect on the next
        // Update; for example, base 4 and multiplier 0.5 give speed 2.
        NavAgent.speed = baseSpeed * MovementSpeedMultiplier;
        UpdateOffMeshLink();
        base.Update();
    }

    public override void OnParentDead()
    {
        base.OnParentDead();
        linkTraversal.Deactivate();
        NavAgent.enabled = false;
    }

    private void UpdateOffMeshLink()
    {
        if (linkTraversal.IsActive)
        {
            linkTraversal.Update();
            // The unit follows the traversal while the agent stays at the link's start.
            Position = linkTraversal.Position;
            if (linkTraversal.HasCompletedTraversal)
            {
                linkTraversal.Deactivate();
                // Completing the link lets the agent go on along its path from the link's end.
                NavAgent.CompleteOffMeshLink();
                NavAgent.Resume();
            }
        }
        else if (NavAgent.isOnOffMeshLink)
        {
            OffMeshLinkData linkData = NavAgent.currentOffMeshLinkData;
            AttackableElement wall = GetStandingWall(linkData.offMeshLink);
            if (wall != null && !CanJumpOverWalls)
            {
                currentBlockingWall = wall;
                // The traversal stays inactive, so this check repeats every frame while the agent
                // sits on the link. The link is crossed once the wall dies or jumping is allowed.
                return;
            }
            currentBlockingWall = null;
            Vector3 startPosition = Position;
            linkTraversal.Activate(startPosition, linkData.endPos);
            if (LinkTraversalStarted != null)
            {
                LinkTraversalStarted(startPosition, linkData.endPos);
            }
        }
    }

    private static AttackableElement GetStandingWall(OffMeshLink link)
    {
        if (link == null)
        {
            return null;
        }
        DragonOffMeshLink dragonLink = link.GetComponent<DragonOffMeshLink>();
        if (dragonLink == null || dragonLink.AttackableParent == null || dragonLink.AttackableParent.IsDead)
        {
            return null;
        }
        return dragonLink.AttackableParent;
    }

    /// <summary>
    /// The path to a building, and the first off-mesh link it crosses (null when it crosses none):
    /// a link whose ends match two following corners of the path.
    /// </summary>
    public NavMeshPath CalculatePathToBuilding(AttackableElement building, out OffMeshLink firstOffMeshLinkInPath)
    {
        NavMeshPath path = new NavMeshPath();
        NavAgent.CalculatePath(building.Position, path);
        firstOffMeshLinkInPath = FindFirstLinkInPath(path.corners);
        return path;
    }

    private static OffMeshLink FindFirstLinkInPath(Vector3[] corners)
    {
        // Every link in the scene is checked for each pair of corners. Links without both end
        // transforms are skipped.
        OffMeshLink[] links = (OffMeshLink[])UnityEngine.Object.FindObjectsOfType(typeof(OffMeshLink));
        for (int i = 1; i < corners.Length; i++)
        {
            foreach (OffMeshLink link in links)
            {
                if (link.startTransform == null || link.endTransform == null)
                {
                    continue;
                }
                // Pairs are tried in path order, so the earliest match wins. A path with fewer
                // than two corners yields null.
                if (IsSegmentOfLink(corners[i - 1], corners[i], link))
                {
                    return link;
                }
            }
        }
        return null;
    }

    private static bool IsSegmentOfLink(Vector3 from, Vector3 to, OffMeshLink link)
    {
        Vector3 start = link.startTransform.position;
        Vector3 end = link.endTransform.position;
        // A link matches in either direction. For example, corners 0.3 from the start and 0.4 from
        // the end both fall within 0.5.
        return (Vector3.Distance(from, start) <= LINK_POINT_TOLERANCE && Vector3.Distance(to, end) <= LINK_POINT_TOLERANCE)
            || (Vector3.Distance(from, end) <= LINK_POINT_TOLERANCE && Vector3.Distance(to, start) <= LINK_POINT_TOLERANCE);
    }
}
