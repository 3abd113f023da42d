public static class Interpolators
{
    public enum EasingType
    {
        Linear,
        BackIn
    }

    /// <summary>
    /// Maps progress 0..1 onto the curve; BackIn first dips below 0, then speeds up to 1.
    /// </summary>
    public static float Ease(EasingType type, float t)
    {
        const float overshoot = 1.70158f;
        return type == EasingType.BackIn ? t * t * ((overshoot + 1) * t - overshoot) : t;
    }
}
