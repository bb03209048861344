// Stand-in for the Unity engine: Touch, one finger on the screen as the host reports it.
namespace UnityEngine
{
    public struct Touch
    {
        public Touch(int fingerId, Vector2 position, TouchPhase phase)
        {
            this.fingerId = fingerId;
            this.position = position;
            this.phase = phase;
            deltaPosition = Vector2.zero;
            deltaTime = 0f;
            tapCount = 1;
        }

        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public float deltaTime { get; set; }

        public int tapCount { get; set; }

        public TouchPhase phase { get; set; }
    }
}
