/// <summary>
/// Sets a text distortion animation's strength to 0.5 and returns it for chaining.
/// </summary>
public static class AnimationPresets
{
    public static UIAnimationShaderDistortionTextureLabel SetupPresetForText(UIAnimationShaderDistortionTextureLabel animation)
    {
        animation.strength = 0.5f;
        return animation;
    }
}
