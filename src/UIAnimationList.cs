/*
 * Groups UI animations so that they start, are checked and stop together.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIAnimationList
{
    private readonly List<UIAnimation> _animations;

    public UIAnimationList(int capacity)
    {
        _animations = new List<UIAnimation>(capacity);
    }

    public void Add(UIAnimation animation)
    {
        _animations.Add(animation);
    }

    public void Play()
    {
        foreach (var animation in _animations)
        {
            // UIAnimation.Play leaves an animation that is already playing where it is.
            animation.Play();
        }
    }

    public bool IsPlaying()
    {
        // True while any one of the animations is still playing.
        return _animations.Any(a => a.IsPlaying());
    }

    public void StopAndClear()
    {
        foreach (var animation in _animations)
        {
            animation.Stop();
            // Animations set to stay on finish remain on their objects; the list only forgets
            // them.
            if (animation.destroyOnFinish)
            {
                Object.Destroy(animation);
            }
        }
        _animations.Clear();
    }
}
