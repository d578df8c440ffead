/*
 * Serializable group of text, border and icon references plus icon distance, alignment and side.
 */
using UnityEngine;

[System.Serializable]
public class BorderAsText {
    public TextMesh Text;
    public exSpriteFont SpriteFont;
    public exSpriteBorder Border;
    public Transform Icon;
    public float IconDist;
    public TextAlignment Align;
    public IconShowSide Side;
}
