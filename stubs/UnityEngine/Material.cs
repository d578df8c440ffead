// Stand-in for Unity's engine: Material, its named colours and textures.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material()
        {
            colors["_Color"] = Color.white;
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get
            {
                Texture texture;
                return textures.TryGetValue("_MainTex", out texture) ? texture : null;
            }
            set { SetTexture("_MainTex", value); }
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

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        internal Material Copy()
        {
            Material copy = (Material)base.CloneAsset();
            copy.name = name;
            copy.colors = new Dictionary<string, Color>(colors);
            copy.textures = new Dictionary<string, Texture>(textures);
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
