using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Fades the widget, or with animateChildren every widget under it but the excluded ones, from one
/// alpha to another; with multiplyOriginal the value scales each widget's alpha at Play.
/// </summary>
public class UIAnimationAlpha : UIAnimation
{
    public float from;
    public float to;
    public bool multiplyOriginal;
    public bool animateChildren;

    private readonly List<UIWidget> _excluded = new List<UIWidget>();
    private UIWidget[] _widgets;
    private float[] _originals;

    public UIAnimationAlpha Setup(float from_, float to_, float delay_, float duration_, Interpolators.EasingType easing_)
    {
        from = from_;
        to = to_;
        SetupTiming(delay_, duration_, easing_);
        return this;
    }

    public void ExcludeWidget(UIWidget widget)
    {
        _excluded.Add(widget);
    }

    protected override void Begin()
    {
        _widgets = (animateChildren ? GetComponentsInChildren<UIWidget>(true) : new[] { GetComponent<UIWidget>() }).Except(_excluded).ToArray();
        _originals = _widgets.Select(w => w.alpha).ToArray();
    }

    protected override void Apply(float t)
    {
        var alpha = from + (to - from) * t;
        for (var i = 0; i < _widgets.Length; i++)
        {
            _widgets[i].alpha = multiplyOriginal ? _originals[i] * alpha : alpha;
        }
    }
}
