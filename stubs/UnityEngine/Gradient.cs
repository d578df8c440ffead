// Stand-in for Unity's engine: Gradient and its colour and alpha keys.
using System;

namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
    }

    // Blends linearly between its keys; a new one is white from end to end.
    [Serializable]
    public class Gradient
    {
        GradientColorKey[] colorKeys = { new GradientColorKey { color = Color.white, time = 0f }, new GradientColorKey { color = Color.white, time = 1f } };
        GradientAlphaKey[] alphaKeys = { new GradientAlphaKey { alpha = 1f, time = 0f }, new GradientAlphaKey { alpha = 1f, time = 1f } };

        /// <summary>
        /// Any number of keys is kept here, unlike Unity, which allows at most eight of each.
        /// </summary>
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = (GradientColorKey[])colorKeys.Clone();
            this.alphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
            Array.Sort(this.colorKeys, (p, q) => p.time.CompareTo(q.time));
            Array.Sort(this.alphaKeys, (p, q) => p.time.CompareTo(q.time));
        }

        public Color Evaluate(float time)
        {
            Color color = Color.white;
            if (colorKeys.Length > 0)
            {
                int i = Segment(colorKeys.Length, k => colorKeys[k].time, time);
                color = i + 1 < colorKeys.Length
                    ? Color.Lerp(colorKeys[i].color, colorKeys[i + 1].color, Fraction(colorKeys[i].time, colorKeys[i + 1].time, time))
                    : colorKeys[i].color;
            }
            if (alphaKeys.Length > 0)
            {
                int i = Segment(alphaKeys.Length, k => alphaKeys[k].time, time);
                color.a = i + 1 < alphaKeys.Length
                    ? Mathf.Lerp(alphaKeys[i].alpha, alphaKeys[i + 1].alpha, Fraction(alphaKeys[i].time, alphaKeys[i + 1].time, time))
                    : alphaKeys[i].alpha;
            }
            else
                color.a = 1f;
            return color;
        }

        // The last key at or before time (the first key before it).
        static int Segment(int count, Func<int, float> keyTime, float time)
        {
            int i = 0;
            while (i + 1 < count && keyTime(i + 1) <= time)
                i++;
            return i;
        }

        static float Fraction(float from, float to, float time)
        {
            return to > from ? (time - from) / (to - from) : 0f;
        }
    }
}
