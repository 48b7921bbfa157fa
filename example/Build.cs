// The host's helpers for building scenes as the Unity editor would: objects, parents, and blank
// placeholders (art, sounds, panels) for every reference that no two scripts share.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    public static GameObject Obj(string name, Vector3 position, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// An inactive object with every state-only part, standing in for a panel, a button, a text or
    /// a model.
    /// </summary>
    public static GameObject Blank(string name)
    {
        GameObject go = Obj(name, null, false);
        go.AddComponent<Image>();
        go.AddComponent<Text>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Animation>();
        go.AddComponent<Animator>();
        go.AddComponent<Renderer>();
        go.AddComponent<RectTransform>();
        go.AddComponent<TextMesh>();
        go.AddComponent<Light>();
        return go;
    }

    public static Text Label(string name, GameObject parent = null)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// Sets the clip lengths of an Animation, in seconds; the riding loop slow_run loops.
    /// </summary>
    public static Animation Clips(GameObject go, params object[] names_and_lengths)
    {
        Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
        for (int i = 0; i < names_and_lengths.Length; i += 2)
        {
            AnimationState clip = a[(string)names_and_lengths[i]];
            clip.length = System.Convert.ToSingle(names_and_lengths[i + 1]);
            if ((string)names_and_lengths[i] == "slow_run") clip.wrapMode = WrapMode.Loop;
        }
        return a;
    }

    /// <summary>
    /// Gives every unset public reference of the scene's scripts its own blank placeholder, and
    /// every empty list of art or sounds five blanks.
    /// </summary>
    public static void Fill()
    {
        foreach (MonoBehaviour b in Engine.Components<MonoBehaviour>()) Fill(b);
    }

    public static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            object value = f.GetValue(c);
            System.Type t = f.FieldType;
            if (t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType()) && !typeof(Component).IsAssignableFrom(t.GetElementType())
                && t.GetElementType() != typeof(GameObject) && (value == null || ((System.Array)value).Length == 0))
            {
                System.Array art = System.Array.CreateInstance(t.GetElementType(), 5);
                for (int i = 0; i < 5; i++) art.SetValue(System.Activator.CreateInstance(t.GetElementType()), i);
                f.SetValue(c, art);
            }
            else if (value == null && (typeof(Object).IsAssignableFrom(t)))
            {
                f.SetValue(c, Placeholder(t, f.Name));
            }
        }
    }

    static object Placeholder(System.Type t, string name)
    {
        if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
            return System.Activator.CreateInstance(t);
        GameObject blank = Blank(name);
        if (t == typeof(GameObject)) return blank;
        foreach (Component part in blank.GetComponents<Component>())
            if (t.IsInstanceOfType(part)) return part;
        return null;
    }
}
