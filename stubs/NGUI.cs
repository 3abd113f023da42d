// Stand-in for NGUI, the UI toolkit the game is built on (outside code): widgets hold what they
// show; nothing is drawn, so a label's printed size comes from a fixed advance per character.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public Material material;

    public float alpha { get { return color.a; } set { color.a = value; } }
    public Transform cachedTransform { get { return transform; } }
}

public class UILabel : UIWidget
{
    public const float CharacterAdvance = 16f;
    public string text = string.Empty;

    public Vector2 printedSize { get { return new Vector2(text.Length * CharacterAdvance, height); } }
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
