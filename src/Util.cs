using System.Collections.Generic;
using UnityEngine;

public static class Util
{
    private static readonly Dictionary<KeyValuePair<object, string>, float> _lastRuns = new Dictionary<KeyValuePair<object, string>, float>();

    /// <summary>
    /// Depth-first search under the object for a child of that name; null if there is none.
    /// </summary>
    public static GameObject FindChildInHierarchy(GameObject parent, string name)
    {
        foreach (Transform child in parent.transform)
        {
            var found = child.gameObject.name == name ? child.gameObject : FindChildInHierarchy(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Sets the field to the component on the child at the path; each part of a path such as
    /// "Badge/Label" is searched under the previous one.
    /// </summary>
    public static void GetComponent<T>(this Component component, ref T field, string path)
    {
        var target = component.gameObject;
        foreach (var name in path.Split('/'))
        {
            target = FindChildInHierarchy(target, name);
        }
        field = target.GetComponent<T>();
    }

    /// <summary>
    /// Asset bundles are not used here, so the asset comes from the shipped files.
    /// </summary>
    public static T LoadFromResourcesOrBundles<T>(string path, string name) where T : Object, new()
    {
        return Resources.Load<T>(path + "/" + name);
    }

    public static void SetLocalX(Transform transform, float x)
    {
        var position = transform.localPosition;
        position.x = x;
        transform.localPosition = position;
    }

    public static void SetLocalY(Transform transform, float y)
    {
        var position = transform.localPosition;
        position.y = y;
        transform.localPosition = position;
    }

    public static T GetOrAddComponent<T>(GameObject gameObject) where T : Component
    {
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }

    /// <summary>
    /// True on the first call for this owner and key, then at most once per timeout of game time.
    /// </summary>
    public static bool DoRarely(object owner, string key, float timeout)
    {
        var id = new KeyValuePair<object, string>(owner, key);
        float lastRun;
        if (_lastRuns.TryGetValue(id, out lastRun) && Time.time - lastRun < timeout)
        {
            return false;
        }
        _lastRuns[id] = Time.time;
        return true;
    }
}
