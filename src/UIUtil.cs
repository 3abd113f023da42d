using System;
using UnityEngine;

public static class UIUtil
{
    public static readonly Color ScColor = new Color(1f, 0.85f, 0.2f);
    public static readonly Color RpColor = new Color(0.3f, 0.8f, 1f);
    public static readonly Color HcColor = new Color(0.6f, 1f, 0.4f);

    public const string ScSymbol = "$";
    public const string RpSymbol = "♦";
    public const string HcSymbol = "●";
    public const string FpSymbol = "⚡";

    public static float GetWidth(UIWidget widget)
    {
        return widget.width;
    }

    public static float GetHeight(UIWidget widget)
    {
        return widget.height;
    }

    public static void SetWidth(UIWidget widget, float width)
    {
        widget.width = (int)Math.Round(width);
    }

    public static void SetSize(UIWidget widget, float width, float height)
    {
        SetWidth(widget, width);
        widget.height = (int)Math.Round(height);
    }

    public static Vector2 GetTextSize(UILabel label)
    {
        return label.printedSize;
    }

    /// <summary>
    /// NGUI's inline colour code, such as "[ff0000]".
    /// </summary>
    public static string ToNGUIString(Color color)
    {
        return string.Format("[{0:x2}{1:x2}{2:x2}]", (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255));
    }

    public static void SetupTierIcon(UISprite icon, int tier)
    {
        icon.spriteName = "Tier" + tier;
    }

    public static void SetTexture(UITexture widget, Texture texture)
    {
        widget.mainTexture = texture;
    }

    /// <summary>
    /// The amount after the currency's symbol: "soft" is Sc, "hard" Rp, any other Hc; colored puts the
    /// symbol in its currency's colour.
    /// </summary>
    public static string FormatCurrencyString(int amount, string currency, bool colored)
    {
        var symbol = currency == "soft" ? ScSymbol : currency == "hard" ? RpSymbol : HcSymbol;
        var color = currency == "soft" ? ScColor : currency == "hard" ? RpColor : HcColor;
        return (colored ? ToNGUIString(color) + symbol + ToNGUIString(Color.white) : symbol) + amount;
    }

    /// <summary>
    /// Scales the sprite from its laid-out size; the atlas that holds the sprites' own sizes is not
    /// part of this code.
    /// </summary>
    public static void ResizeToSpriteSize(UISprite sprite, float scale)
    {
        SetSize(sprite, sprite.width * scale, sprite.height * scale);
    }
}
