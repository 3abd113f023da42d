using UnityEngine;

/// <summary>
/// A tutorial step. Next puts the following step on the same object in place of this one.
/// </summary>
public class TutorialScript : MonoBehaviour
{
    /// <summary>
    /// Seconds between two scans of the screen for what the step waits for.
    /// </summary>
    public float ScreenScanTimeout = 0.5f;

    protected void Next<T>() where T : TutorialScript
    {
        gameObject.AddComponent<T>();
        Destroy(this);
    }

    /// <summary>
    /// True once a level has loaded.
    /// </summary>
    protected bool IsReadyAfterLoading()
    {
        return Loader.loadedLevel != null;
    }
}
