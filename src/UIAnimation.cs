using System;
using UnityEngine;

/// <summary>
/// Base of the UI animations. Play sets the start value, then on each frame the animation waits the
/// delay, eases over the duration and finishes: onFinish, then it removes itself if destroyOnFinish.
/// A looping one swings between its end and start values until stopped.
/// </summary>
public abstract class UIAnimation : MonoBehaviour
{
    public float delay;
    public float duration;
    public Interpolators.EasingType easing;
    public bool playOnStart;
    public bool destroyOnFinish = true;
    public bool loop;
    public Action onFinish;

    private float _time;
    private bool _playing;

    protected void SetupTiming(float delay_, float duration_, Interpolators.EasingType easing_)
    {
        delay = delay_;
        duration = duration_;
        easing = easing_;
    }

    protected virtual void Begin()
    {
    }

    protected abstract void Apply(float t);

    public bool IsPlaying()
    {
        return _playing;
    }

    public void Play()
    {
        if (!_playing)
        {
            ForcePlay();
        }
    }

    public void ForcePlay()
    {
        _time = 0f;
        _playing = true;
        Begin();
        ApplyTime();
    }

    public void Stop()
    {
        _playing = false;
    }

    private void ApplyTime()
    {
        var phase = _time < delay ? 0f : duration > 0f ? (_time - delay) / duration : 1f;
        Apply(Interpolators.Ease(easing, loop ? Math.Abs(1f - phase % 2f) : Math.Min(phase, 1f)));
    }

    private void Start()
    {
        if (playOnStart)
        {
            Play();
        }
    }

    private void Update()
    {
        if (!_playing)
        {
            return;
        }
        _time += Time.deltaTime;
        if (_time < delay)
        {
            return;
        }
        ApplyTime();
        if (!loop && _time - delay >= duration)
        {
            _playing = false;
            if (onFinish != null)
            {
                onFinish();
            }
            if (destroyOnFinish)
            {
                Destroy(this);
            }
        }
    }
}
