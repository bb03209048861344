// Stand-in for the Unity engine: Camera, projects between world and screen points from its transform; renders nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public float nearClipPlane { get; set; } = 0.3f;

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;

        /// <summary>The part of the screen drawn to, in viewport units (0..1).</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Rect pixelRect
        {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
        }

        public float pixelWidth
        {
            get { return pixelRect.width; }
        }

        public float pixelHeight
        {
            get { return pixelRect.height; }
        }

        public float aspect
        {
            get { return pixelHeight > 0f ? pixelWidth / pixelHeight : 1f; }
        }

        /// <summary>The first enabled camera tagged MainCamera, else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera camera in allCameras)
                {
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                    // When no enabled camera carries the MainCamera tag, this stub falls back to
                    // the first enabled camera it found. Unity's Camera.main gives null in that
                    // case.
                    if (first == null)
                    {
                        first = camera;
                    }
                }
                return first;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                System.Collections.Generic.List<Camera> cameras = new System.Collections.Generic.List<Camera>();
                foreach (Object found in FindObjectsOfType(typeof(Camera)))
                {
                    Camera camera = found as Camera;
                    if (camera != null && camera.enabled && camera.gameObject.activeInHierarchy)
                    {
                        cameras.Add(camera);
                    }
                }
                return cameras.ToArray();
            }
        }

        /// <summary>Screen pixels in x and y (origin bottom left), distance in front of the camera in z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeightAt(local.z);
            float halfWidth = halfHeight * aspect;
            float x = halfWidth != 0f ? local.x / (2f * halfWidth) + 0.5f : 0.5f;
            float y = halfHeight != 0f ? local.y / (2f * halfHeight) + 0.5f : 0.5f;
            return new Vector3(x, y, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            float x = pixels.width > 0f ? (position.x - pixels.x) / pixels.width : 0f;
            float y = pixels.height > 0f ? (position.y - pixels.y) / pixels.height : 0f;
            return new Vector3(x, y, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            return new Vector3(pixels.x + position.x * pixels.width, pixels.y + position.y * pixels.height, position.z);
        }

        /// <summary>The ray from the camera through a screen point, starting on the near plane.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        /// <summary>Half the height of the view at a distance in front of the camera.</summary>
        private float HalfHeightAt(float distance)
        {
            if (orthographic)
            {
                return orthographicSize;
            }
            return distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }
    }
}
