/// <summary>
/// Types the label's text in, one more character as the animation goes on.
/// </summary>
public class UIAnimationTypingText : UIAnimation
{
    private UILabel _label;
    private string _text;

    public UIAnimationTypingText Setup(float delay_, float duration_, Interpolators.EasingType easing_)
    {
        SetupTiming(delay_, duration_, easing_);
        return this;
    }

    protected override void Begin()
    {
        _label = GetComponent<UILabel>();
        _text = _label.text;
    }

    protected override void Apply(float t)
    {
        _label.text = _text.Substring(0, (int)(_text.Length * t));
    }
}
