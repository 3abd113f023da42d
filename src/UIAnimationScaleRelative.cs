/*
 * Scales the object between two multiples of the scale it has at Play: Begin stores that scale,
 * and Apply blends each axis factor by the eased progress.
 */
using UnityEngine;

/// <summary>
/// Scales the object from one multiple of its scale at Play to another.
/// </summary>
public class UIAnimationScaleRelative : UIAnimation
{
    private Vector2 _from;
    private Vector2 _to;
    private Vector3 _original;

    public UIAnimationScaleRelative Setup(Vector2 fromScale, Vector2 toScale, float delay_, float duration_, Interpolators.EasingType easing_)
    {
        _from = fromScale;
        _to = toScale;
        SetupTiming(delay_, duration_, easing_);
        return this;
    }

    protected override void Begin()
    {
        _original = transform.localScale;
    }

    protected override void Apply(float t)
    {
        // For example, from 1, to 2 and t 0.5 give a factor of 1.5, so an x of 3 becomes 4.5,
        // while z keeps its stored value.
        transform.localScale = new Vector3(_original.x * (_from.x + (_to.x - _from.x) * t), _original.y * (_from.y + (_to.y - _from.y) * t), _original.z);
    }
}
