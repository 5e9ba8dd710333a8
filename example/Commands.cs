using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's typed input, carried out between frames as NGUI's camera delivers a tap:
///   click PATH        OnPress(true), OnPress(false) and OnClick to every script on the object,
///                     a frame apart where a script watches the press
///   drag PATH X Y     OnPress(true), OnDrag(X, Y) and OnPress(false), a frame apart: the finger
///                     moves X, Y
///   type PATH TEXT    the text of the object's UIInput
///   wait SECONDS      the next command waits while frames run
///   show              the active objects with the text of their label or input, or their sprite
/// PATH is the object names from a scene root down, joined by '/'; where siblings share a name,
/// NAME[n] is the n-th of them (from 1).
/// </summary>
public static class Commands
{
    /// <summary>
    /// Carries out one command line and gives the seconds to wait before the next one.
    /// </summary>
    public static float Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0)
            return 0f;
        Console.WriteLine("> " + line);
        string[] words = line.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
        case "click":
            if (words.Length >= 2)
            {
                Click(line.Substring(line.IndexOf(' ') + 1).Trim());
                return 0f;
            }
            break;
        case "drag":
            string[] drag = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int n = drag.Length;
            float x, y;
            if (n >= 4 && float.TryParse(drag[n - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
                && float.TryParse(drag[n - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
            {
                Drag(string.Join(" ", drag, 1, n - 3), x, y);
                return 0f;
            }
            break;
        case "type":
            if (words.Length >= 2)
            {
                Type(words[1], words.Length > 2 ? words[2] : "");
                return 0f;
            }
            break;
        case "wait":
            float seconds;
            if (words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                return seconds;
            break;
        case "show":
            Console.Write(Show());
            return 0f;
        }
        Console.WriteLine("commands: click PATH, drag PATH X Y, type PATH TEXT, wait SECONDS, show");
        return 0f;
    }

    /// <summary>
    /// A tap: nothing happens where the object is missing or hidden, or where its collider is off.
    /// </summary>
    public static bool Click(string path)
    {
        GameObject go = Find(path);
        if (go == null)
            return false;
        Collider collider = go.GetComponent<Collider>();
        if (collider != null && !collider.enabled)
        {
            Console.WriteLine(path + " takes no tap: it is switched off");
            return false;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (WatchesPress(go) && !Held(go))
            return true;
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>
    /// A drag of the finger by x, y from the object, as NGUI's camera delivers it; a switched-off
    /// object takes none, as for a tap.
    /// </summary>
    public static bool Drag(string path, float x, float y)
    {
        GameObject go = Find(path);
        if (go == null)
            return false;
        Collider collider = go.GetComponent<Collider>();
        if (collider != null && !collider.enabled)
        {
            Console.WriteLine(path + " takes no drag: it is switched off");
            return false;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (!Held(go))
            return true;
        go.SendMessage("OnDrag", new Vector2(x, y), SendMessageOptions.DontRequireReceiver);
        if (!Held(go))
            return true;
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>
    /// Whether a script on the object watches its presses (OnPress): the drag handlers, whose
    /// Update reads the press.
    /// </summary>
    static bool WatchesPress(GameObject go)
    {
        foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
        {
            for (System.Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                if (t.GetMethod("OnPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly) != null)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A finger stays down for a frame at least, so the scripts' Update sees it pressed: runs a
    /// frame, and tells whether the object is still there to be let go of.
    /// </summary>
    static bool Held(GameObject go)
    {
        FrameLoop.Step(1f / 30);
        return go != null && go.activeInHierarchy;
    }

    public static bool Type(string path, string text)
    {
        GameObject go = Find(path);
        if (go == null)
            return false;
        UIInput input = go.GetComponent<UIInput>();
        if (input == null)
        {
            Console.WriteLine(path + " is not a text field");
            return false;
        }
        input.text = text;
        return true;
    }

    /// <summary>
    /// The active object at the path, or null, said on the console, where there is none.
    /// </summary>
    public static GameObject Find(string path)
    {
        List<Transform> level = new List<Transform>();
        foreach (GameObject root in FrameLoop.SceneRoots())
            level.Add(root.transform);
        Transform found = null;
        foreach (string part in path.Split('/'))
        {
            string name = part;
            int nth = 1, given;
            int open = part.IndexOf('[');
            if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out given))
            {
                name = part.Substring(0, open);
                nth = given;
            }
            found = null;
            foreach (Transform t in level)
            {
                if (t.name == name && --nth == 0)
                {
                    found = t;
                    break;
                }
            }
            if (found == null)
            {
                Console.WriteLine("no " + path + ": " + part + " is missing");
                return null;
            }
            level = Children(found);
        }
        if (!found.gameObject.activeInHierarchy)
        {
            Console.WriteLine(path + " is not showing");
            return null;
        }
        return found.gameObject;
    }

    /// <summary>
    /// What the screen shows: a line for each active object, by path, with its label's or
    /// input's text in quotes, or its sprite's name, where that widget is drawn (enabled).
    /// </summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        List<Transform> roots = new List<Transform>();
        foreach (GameObject root in FrameLoop.SceneRoots())
            roots.Add(root.transform);
        Show(roots, "", text);
        return text.ToString();
    }

    static void Show(List<Transform> level, string parentPath, StringBuilder text)
    {
        foreach (Transform t in level)
        {
            if (!t.gameObject.activeSelf)
                continue;
            string path = parentPath + t.name;
            int same = 0, nth = 0;
            foreach (Transform other in level)
            {
                if (other.name == t.name)
                {
                    same++;
                    if (other == t)
                        nth = same;
                }
            }
            if (same > 1)
                path += "[" + nth + "]";
            text.Append(path);
            UILabel label = t.GetComponent<UILabel>();
            UIInput input = t.GetComponent<UIInput>();
            UISprite sprite = t.GetComponent<UISprite>();
            if (label != null && label.enabled)
                text.Append(" \"" + label.text.Replace("\n", "\\n") + "\"");
            else if (input != null)
                text.Append(" input \"" + input.text + "\"");
            else if (sprite != null && sprite.enabled && sprite.spriteName != "")
                text.Append(" sprite " + sprite.spriteName);
            text.Append('\n');
            Show(Children(t), path + "/", text);
        }
    }

    static List<Transform> Children(Transform t)
    {
        List<Transform> children = new List<Transform>();
        foreach (Transform child in t)
            children.Add(child);
        return children;
    }
}
