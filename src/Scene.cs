using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// The characters on the scene; each adds itself while it is active.
    /// </summary>
    public static readonly List<MonoBehaviour> CharsAll = new List<MonoBehaviour>();
}
