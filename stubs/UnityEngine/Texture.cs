// Stand-in for the Unity engine: Texture, the base of all textures (holds its size, draws nothing).
namespace UnityEngine
{
    public class Texture : Object
    {
        private int textureWidth;
        private int textureHeight;

        public virtual int width
        {
            get { return textureWidth; }
            set { textureWidth = value; }
        }

        public virtual int height
        {
            get { return textureHeight; }
            set { textureHeight = value; }
        }
    }
}
