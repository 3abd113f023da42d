using UnityEngine;

/// <summary>
/// Marks a tile the tutorial animates.
/// </summary>
public class UITutorialAnimationPlayer : MonoBehaviour
{
}
