// Stand-in for the ex2D plug-in: its sprite font, sprite border and their asset types.
using UnityEngine;

// Text drawn with a bitmap font.
public class exSpriteFont : MonoBehaviour {

    string text_ = "";
    Vector2 scale_ = Vector2.one;
    exBitmapFont fontInfo_;
    Color topColor_ = Color.white;
    Color botColor_ = Color.white;

    public string text { get { return text_; } set { text_ = value; } }

    public Vector2 scale { get { return scale_; } set { scale_ = value; } }

    public exBitmapFont fontInfo { get { return fontInfo_; } set { fontInfo_ = value; } }

    public Color topColor { get { return topColor_; } set { topColor_ = value; } }

    public Color botColor { get { return botColor_; } set { botColor_ = value; } }

    public void Commit() {
    }

    // At the transform: as wide as the text times scale.x, as high as scale.y, in world size.
    public Rect boundingRect {
        get {
            Vector3 pos = transform.position;
            Vector3 size = transform.lossyScale;
            int length = text_ == null ? 0 : text_.Length;
            return new Rect(pos.x, pos.y, length * scale_.x * size.x, scale_.y * size.y);
        }
    }
}

// A frame sprite that stretches to a width.
public class exSpriteBorder : MonoBehaviour {

    float width_;
    Color color_ = Color.white;

    public float width { get { return width_; } set { width_ = value; } }

    public Color color { get { return color_; } set { color_ = value; } }

    public void Commit() {
    }
}

// Font asset of exSpriteFont.
public class exBitmapFont : Object {
}

// Border asset of exSpriteBorder.
public class exGUIBorder : Object {
}
