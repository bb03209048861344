// Stand-in for the Unity engine: NavMeshAgent, walks its object straight to its destination each frame.
namespace UnityEngine
{
    /// <summary>
    /// There is no navigation mesh: a path is the straight line to the destination, and while
    /// enabled and not stopped the agent moves its transform along it by speed * Time.deltaTime
    /// each frame, until it is within stoppingDistance of the end.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        private NavMeshPath currentPath = new NavMeshPath();
        private Vector3 destinationValue;
        private bool stopped;
        private OffMeshLinkData currentLink;

        public float speed { get; set; } = 3.5f;

        public float acceleration { get; set; } = 8f;

        public float angularSpeed { get; set; } = 120f;

        public float stoppingDistance { get; set; }

        public bool autoTraverseOffMeshLink { get; set; } = true;

        public bool updatePosition { get; set; } = true;

        public bool updateRotation { get; set; } = true;

        public float height { get; set; } = 2f;

        /// <summary>0 is the most important: others steer around it.</summary>
        public int avoidancePriority { get; set; } = 50;

        public int walkableMask { get; set; } = -1;

        public Vector3 velocity { get; set; }

        public Vector3 destination
        {
            get { return destinationValue; }
            set { SetDestination(value); }
        }

        public bool hasPath
        {
            get { return currentPath.corners.Length > 0; }
        }

        /// <summary>The next corner the agent walks to (its own position with no path).</summary>
        public Vector3 steeringTarget
        {
            get
            {
                Vector3[] corners = currentPath.corners;
                return corners.Length > 0 ? corners[corners.Length > 1 ? 1 : 0] : transform.position;
            }
        }

        public bool isOnOffMeshLink
        {
            get { return currentLink.valid; }
        }

        public OffMeshLinkData currentOffMeshLinkData
        {
            get { return currentLink; }
        }

        public bool SetDestination(Vector3 target)
        {
            destinationValue = target;
            // A new path object each time: a clone made by Instantiate shares the old one.
            NavMeshPath newPath = new NavMeshPath();
            bool found = NavMesh.CalculatePath(transform.position, target, walkableMask, newPath);
            currentPath = newPath;
            return found;
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            return NavMesh.CalculatePath(transform.position, targetPosition, walkableMask, path);
        }

        public void ResetPath()
        {
            currentPath = new NavMeshPath();
            velocity = Vector3.zero;
        }

        public void Stop()
        {
            Stop(false);
        }

        public void Stop(bool stopUpdates)
        {
            stopped = true;
            velocity = Vector3.zero;
        }

        public void Resume()
        {
            stopped = false;
        }

        /// <summary>Puts the agent at the position at once, dropping its path.</summary>
        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            ResetPath();
            currentLink = default(OffMeshLinkData);
            return true;
        }

        /// <summary>Leaves the link at its end.</summary>
        public void CompleteOffMeshLink()
        {
            if (!currentLink.valid)
            {
                return;
            }
            if (currentLink.offMeshLink != null)
            {
                currentLink.offMeshLink.occupied = false;
            }
            transform.position = currentLink.endPos;
            currentLink = default(OffMeshLinkData);
            if (hasPath)
            {
                SetDestination(destinationValue);
            }
        }

        /// <summary>One frame of walking, called by the frame loop: toward the next corner by speed * deltaTime.</summary>
        internal override void OnEngineUpdate(float deltaTime)
        {
            if (!enabled || stopped || !hasPath || isOnOffMeshLink || !updatePosition || deltaTime <= 0f)
            {
                velocity = Vector3.zero;
                return;
            }
            float budget = speed * deltaTime;
            Vector3 start = transform.position;
            Vector3 position = start;
            Vector3[] corners = currentPath.corners;
            int next = corners.Length > 1 ? 1 : 0;
            while (budget > 0f && next < corners.Length)
            {
                float left = RemainingFrom(position, corners, next);
                if (left <= stoppingDistance)
                {
                    break;
                }
                float step = Mathf.Min(budget, Mathf.Min(Vector3.Distance(position, corners[next]), left - stoppingDistance));
                position = Vector3.MoveTowards(position, corners[next], step);
                budget -= step;
                if (position == corners[next])
                {
                    next++;
                }
                else if (step <= 0f)
                {
                    break;
                }
            }
            Vector3[] remaining = new Vector3[corners.Length - next + 1];
            remaining[0] = position;
            System.Array.Copy(corners, next, remaining, 1, corners.Length - next);
            NavMeshPath walked = new NavMeshPath();
            walked.SetCorners(remaining, currentPath.status);
            currentPath = walked;

            Vector3 moved = position - start;
            velocity = moved / deltaTime;
            transform.position = position;
            Vector3 flat = new Vector3(moved.x, 0f, moved.z);
            if (updateRotation && flat.sqrMagnitude > 1e-10f)
            {
                transform.rotation = Quaternion.LookRotation(flat);
            }
        }

        private static float RemainingFrom(Vector3 position, Vector3[] corners, int next)
        {
            float distance = 0f;
            Vector3 from = position;
            for (int i = next; i < corners.Length; i++)
            {
                distance += Vector3.Distance(from, corners[i]);
                from = corners[i];
            }
            return distance;
        }
    }
}
