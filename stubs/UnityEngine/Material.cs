/*
 * Stand-in for the Unity engine: Material. It keeps its shader, colour, main texture, render queue,
 * shader keywords, override tags and the int/colour/texture properties set on it
 * (ints are kept as floats, as Unity does). There is no rendering.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        HashSet<string> keywords = new HashSet<string>();
        Dictionary<string, string> tags = new Dictionary<string, string>();

        /// <summary>The Renderer whose own instance this is (Renderer.materials / material).</summary>
        internal object owner;

        public Shader shader;

        int _renderQueue = -1;

        /// <summary>-1 means the shader's own queue, which is Geometry (2000) for every shader here.</summary>
        public int renderQueue
        {
            get { return _renderQueue < 0 ? 2000 : _renderQueue; }
            set { _renderQueue = value < 0 ? -1 : value; }
        }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
            colors["_Color"] = Color.white;
        }

        /// <summary>A copy of source: its shader, name and every property.</summary>
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            CopyPropertiesFromMaterial(source);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetInt(string name, int value) { floats[name] = value; }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : new Color(0, 0, 0, 0); }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }

        public void SetOverrideTag(string tag, string val) { tags[tag] = val; }

        /// <summary>Copies the property values, keywords, override tags and render queue of mat
        /// (not its shader or name); a null mat changes nothing.</summary>
        public void CopyPropertiesFromMaterial(Material mat)
        {
            if (mat == null) return;
            floats = new Dictionary<string, float>(mat.floats);
            colors = new Dictionary<string, Color>(mat.colors);
            textures = new Dictionary<string, Texture>(mat.textures);
            keywords = new HashSet<string>(mat.keywords);
            tags = new Dictionary<string, string>(mat.tags);
            _renderQueue = mat._renderQueue;
        }
    }
}
