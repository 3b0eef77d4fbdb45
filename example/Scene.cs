/*
 * Helpers for building scene trees. Obj makes a named GameObject, parents it and can start it
 * inactive. Add does the same and puts a component on the new object. Find searches root first,
 * then depth first, returning the first match. Size sets a RectTransform's size.
 */
using System.Linq;
using UnityEngine;

public static class Scene
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

    public static T Find<T>(GameObject root) where T : class =>
        root.GetComponent<T>() ?? root.transform.Cast<Transform>().Select(c => Find<T>(c.gameObject)).FirstOrDefault(c => c != null);

    public static void Size(GameObject go, float width, float height) => ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
}
