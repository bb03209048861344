// Stand-in for the Unity engine: Texture2D, a texture whose pixels are kept in memory.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private Color[] pixels;

        /// <summary>A 1x1 placeholder, as missing art is.</summary>
        internal Texture2D() : this(1, 1)
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (pixels.Length > 0)
            {
                pixels[Index(x, y)] = color;
            }
        }

        /// <summary>Uploads the pixels to the graphics card: nothing to do here.</summary>
        public void Apply()
        {
        }

        private int Index(int x, int y)
        {
            // Unity clamps coordinates outside the texture (the default wrap mode repeats, clamping is enough here).
            int cx = System.Math.Clamp(x, 0, width - 1);
            int cy = System.Math.Clamp(y, 0, height - 1);
            return cy * width + cx;
        }
    }
}
