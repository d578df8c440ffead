// Stand-in for Unity's engine: Material and its named colours.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material()
        {
            colors["_Color"] = Color.white;
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        // Clear for a colour never set.
        public Color GetColor(string name)
        {
            Color value;
            return colors.TryGetValue(name, out value) ? value : Color.clear;
        }

        /// <summary>
        /// Ignores the texture; Unity stores it on the material under that name.
        /// </summary>
        public void SetTexture(string name, Texture value)
        {
        }

        /// <summary>
        /// Keeps the name unchanged, whereas Unity's per-renderer copy gets (Instance) added to it.
        /// </summary>
        internal Material Copy()
        {
            Material copy = (Material)base.CloneAsset();
            copy.name = name;
            copy.colors = new Dictionary<string, Color>(colors);
            return copy;
        }

        internal override Object CloneAsset()
        {
            Material copy = Copy();
            copy.name = name + "(Clone)";
            return copy;
        }
    }
}
