// Stand-in for the Unity engine: Material, keeps its colour, textures and their offsets and scales.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private const string MainTextureName = "_MainTex";
        private const string MainColorName = "_Color";

        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>A blank material, as a renderer without one gets.</summary>
        internal Material()
        {
        }

        /// <summary>
        /// The copy takes the name, render queue and stored properties; there is no shader here to
        /// copy, unlike Unity's Material(Material) constructor, which copies the source's shader as
        /// well.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
            foreach (KeyValuePair<string, Texture> pair in source.textures)
            {
                textures[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<string, Vector2> pair in source.textureOffsets)
            {
                textureOffsets[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<string, Vector2> pair in source.textureScales)
            {
                textureScales[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<string, Color> pair in source.colors)
            {
                colors[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<string, float> pair in source.floats)
            {
                floats[pair.Key] = pair.Value;
            }
        }

        public int renderQueue { get; set; }

        public Color color
        {
            get { return GetColor(MainColorName); }
            set { SetColor(MainColorName, value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture(MainTextureName); }
            set { SetTexture(MainTextureName, value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset(MainTextureName); }
            set { SetTextureOffset(MainTextureName, value); }
        }

        public Vector2 mainTextureScale
        {
            get { return GetTextureScale(MainTextureName); }
            set { SetTextureScale(MainTextureName, value); }
        }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            return textures.TryGetValue(propertyName, out texture) ? texture : null;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 offset;
            return textureOffsets.TryGetValue(propertyName, out offset) ? offset : new Vector2(0f, 0f);
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            textureOffsets[propertyName] = offset;
        }

        public Vector2 GetTextureScale(string propertyName)
        {
            Vector2 scale;
            return textureScales.TryGetValue(propertyName, out scale) ? scale : new Vector2(1f, 1f);
        }

        public void SetTextureScale(string propertyName, Vector2 scale)
        {
            textureScales[propertyName] = scale;
        }

        public Color GetColor(string propertyName)
        {
            Color value;
            return colors.TryGetValue(propertyName, out value) ? value : new Color(1f, 1f, 1f, 1f);
        }

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
        }
    }
}
