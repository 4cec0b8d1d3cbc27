// The host's typed commands: what a player does with the mouse, keyboard and pad, and `show`,
// which prints what is on the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Commands
{
    public bool quit;

    const string Help = "commands: click <path> | type <path> <text> | press <action> | release <action> | stick <x> <y> | show [path] | wait <seconds> | quit";

    public void Run(string line, ref float waitLeft)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Console.WriteLine("> " + line.Trim());
        try
        {
            switch (words[0])
            {
                case "click": Click(Find(words[1])); break;
                case "type": Find(words[1]).GetComponent<TMP_InputField>().text = words.Length > 2 ? words[2] : ""; break;
                case "wait": waitLeft = Num(words[1]); break;
                case "show": Show(words.Length > 1 ? Find(words[1]) : null); break;
                case "quit": quit = true; break;
                default: Console.WriteLine(Help); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is NullReferenceException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("cannot: " + e.Message + "\n" + Help);
        }
    }

    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>A path of active object names from a root, such as InitCanvas/Login/LoginButton.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform found = EngineLoop.Roots.Where(g => g.activeSelf && g.name == names[0]).Select(g => g.transform).FirstOrDefault();
        for (int i = 1; i < names.Length && found != null; i++)
        {
            Transform next = null;
            foreach (Transform child in found)
                if (child.gameObject.activeSelf && child.name == names[i]) { next = child; break; }
            found = next;
        }
        if (found == null) throw new ArgumentException("no active object " + path);
        return found.gameObject;
    }

    public static void Click(GameObject target)
    {
        var data = new PointerEventData(EventSystem.current) { position = Vector2.zero };
        foreach (var handler in target.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(data);
    }

    static void Show(GameObject from)
    {
        var text = new StringBuilder();
        if (from != null) Show(from.transform, 0, text);
        else foreach (var root in EngineLoop.Roots.Where(Visible)) Show(root.transform, 0, text);
        Console.Write(text);
    }

    static void Show(Transform t, int depth, StringBuilder text)
    {
        text.Append(' ', depth * 2).Append(t.name);
        foreach (var c in t.GetComponents<Component>()) Describe(c, text);
        if (!(t is RectTransform) && t.position != Vector3.zero) text.Append(" at ").Append(Vec(t.position));
        text.Append('\n');
        foreach (Transform child in t)
            if (Visible(child.gameObject)) Show(child, depth + 1, text);
    }

    /// <summary>Active, and not faded out by its CanvasGroup (a closed window or popup).</summary>
    static bool Visible(GameObject go)
    {
        var group = go.GetComponent<CanvasGroup>();
        var canvas = go.GetComponent<Canvas>();
        return go.activeSelf && (group == null || group.alpha > 0) && (canvas == null || canvas.enabled);
    }

    static void Describe(Component c, StringBuilder text)
    {
        switch (c)
        {
            case TMP_InputField f: text.Append(" [input \"").Append(f.text).Append("\"]"); break;
            case TMP_Text t when !string.IsNullOrEmpty(t.text): text.Append(" \"").Append(t.text).Append('"'); break;
            case Toggle g: text.Append(g.isOn ? " [x]" : " [ ]"); break;
            case Slider s: text.Append(" [").Append(s.value.ToString("0.##", CultureInfo.InvariantCulture)).Append(']'); break;
            case Button _: text.Append(" (button)"); break;
        }
    }

    static string Vec(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
}
