/*
 * Animates the distortion shader value of the label on the same object as a UIAnimation.
 */
using UnityEngine;

/// <summary>
/// Distorts the label through its material's "_Distortion" value, which settles from strength to 0.
/// </summary>
public class UIAnimationShaderDistortionTextureLabel : UIAnimation
{
    public float strength;

    private Material _material;

    public UIAnimationShaderDistortionTextureLabel Setup(float delay_, float duration_, Interpolators.EasingType easing_)
    {
        SetupTiming(delay_, duration_, easing_);
        return this;
    }

    protected override void Begin()
    {
        var label = GetComponent<UILabel>();
        if (label.material == null)
        {
            // A label with no material gets a new one with the distortion shader; later Begin
            // calls reuse it.
            label.material = new Material(Shader.Find("UI/Text Distortion"));
        }
        // The material is the label's own, so each change shows on that label.
        _material = label.material;
    }

    protected override void Apply(float t)
    {
        // With strength 0.5, t = 0.4 sets 0.3; BackIn easing's negative t pushes the value above
        // strength.
        _material.SetFloat("_Distortion", strength * (1f - t));
    }
}
