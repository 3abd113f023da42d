/*
 * Counts a label down to endTime on each frame and adds the label's appear animations to a list.
 */
using System;
using UnityEngine;

/// <summary>
/// Shows the time left until endTime as hours:minutes:seconds.
/// </summary>
public class ShopTimer : MonoBehaviour
{
    public UILabel timeLabel;
    public DateTime endTime;

    private void Update()
    {
        var left = endTime - DateTime.Now;
        // Once endTime has passed, the label shows 0:00:00 rather than a negative time.
        if (left < TimeSpan.Zero)
        {
            left = TimeSpan.Zero;
        }
        // Hours come from TotalHours, so they can go past 24: 26h 5m 3s left shows 26:05:03.
        timeLabel.text = string.Format("{0}:{1:mm\\:ss}", (int)left.TotalHours, left);
    }

    public void AddAppearAnimations(ref UIAnimationList anims, float delay)
    {
        // Typing starts 0.3s after delay and the distortion starts 0.1s later; each lasts 0.4s.
        anims.Add(timeLabel.gameObject.AddComponent<UIAnimationTypingText>().Setup(delay + 0.3f, 0.4f, Interpolators.EasingType.Linear));
        anims.Add(AnimationPresets.SetupPresetForText(Util.GetOrAddComponent<UIAnimationShaderDistortionTextureLabel>(timeLabel.gameObject)).Setup(delay + 0.4f, 0.4f, Interpolators.EasingType.Linear));
    }
}
