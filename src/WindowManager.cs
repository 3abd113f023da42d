using UnityEngine;

/// <summary>
/// Holds the open windows as its children.
/// </summary>
public class WindowManager : MonoBehaviour
{
    public T FindActiveWindowOfType<T>() where T : Component
    {
        foreach (Transform window in transform)
        {
            var found = window.GetComponent<T>();
            if (window.gameObject.activeSelf && found != null)
            {
                return found;
            }
        }
        return null;
    }
}
