using UnityEngine;

public class MonoBehaviourExt : MonoBehaviour
{
    /// <summary>
    /// The log channel this script writes to, such as "Other.Quality".
    /// </summary>
    public string logChannel { get; private set; }

    protected void LogTo(string channel)
    {
        logChannel = channel;
    }
}
