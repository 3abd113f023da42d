using System;
using UnityEngine;

/// <summary>
/// Fires onClick when NGUI sends OnClick, unless the button is disabled.
/// </summary>
public class UIBaseButton : MonoBehaviour
{
    public Action onClick;
    public bool isDisabled;

    private void OnClick()
    {
        if (!isDisabled && onClick != null)
        {
            onClick();
        }
    }
}
