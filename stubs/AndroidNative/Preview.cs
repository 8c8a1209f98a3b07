// Stand-in for the Android plug-in's helper bases: the scene singleton, the preview button and
// the screen-bounds helper.
using System;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T found;

    /// <summary>The T in the scene, else a new GameObject carrying a new T.</summary>
    public static T instance
    {
        get
        {
            if (!found) found = FindObjectOfType<T>();
            if (!found) found = new GameObject(typeof(T).Name).AddComponent<T>();
            return found;
        }
    }
}

public class DefaultPreviewButton : MonoBehaviour
{
    public event Action ActionClick = delegate { };

    protected virtual void OnClick() => ActionClick();

    // The engine sends this when a press on the button's collider is released.
    void OnMouseUp() => OnClick();
}

public static class PreviewScreenUtil
{
    /// <summary>The object's renderer bounds on screen, in pixels.</summary>
    public static Rect getObjectBounds(GameObject obj)
    {
        var b = obj.GetComponent<Renderer>().bounds;
        Vector3 min = Camera.main.WorldToScreenPoint(b.min), max = Camera.main.WorldToScreenPoint(b.max);
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }
}
