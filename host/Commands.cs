// The host's typed commands: what a player does with the mouse, keyboard and pad, and `show`,
// which prints what is on the screen.
using System;
using System.Collections.Generic;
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

    const string Help = "commands: click <path> | type <path> <text> | press <action> | release <action> | stick <x> <y> | down [path] <x> <y> [finger] | drag <x> <y> [finger] | up [dropPath] [finger] | pinch <path> <from> <to> | show [path] | scene <name> | wait <seconds> | quit";

    public void Run(string line, ref float waitLeft)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        Console.WriteLine("> " + line.Trim());
        try
        {
            switch (words[0])
            {
                case "click": Click(Find(rest)); break;
                case "type": Find(words[1]).GetComponent<TMP_InputField>().text = words.Length > 2 ? words[2] : ""; break;
                case "wait": waitLeft = Num(words[1]); break;
                case "show": Show(words.Length > 1 ? Find(rest) : null); break;
                case "scene": UnityEngine.SceneManagement.SceneManager.LoadScene(rest); break;
                case "quit": quit = true; break;
                case "press": Rewired.ReInput.StandIn.Press(ActionId(words[1])); break;
                case "release": Rewired.ReInput.StandIn.Release(ActionId(words[1])); break;
                case "stick":
                    Rewired.ReInput.StandIn.SetAxis(0, Num(words[1]));
                    Rewired.ReInput.StandIn.SetAxis(2, Num(words[2]));
                    break;
                case "down": case "drag": case "up": case "pinch": Pointer(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
                default: Console.WriteLine(Help); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is NullReferenceException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("cannot: " + e.Message + "\n" + Help);
        }
    }

    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>An action by id or by its RewiredConsts.Action name (ACTIONBUTTON1, MENU...).</summary>
    static int ActionId(string s) => int.TryParse(s, out int id) ? id
        : (int)(typeof(RewiredConsts.Action).GetField(s.ToUpperInvariant())?.GetValue(null) ?? throw new ArgumentException("no action " + s));

    /// <summary>A finger on the screen: its pointer data (kept for the whole press, as the event system does), the
    /// object it pressed and its touch in Input.touches.</summary>
    class Finger { public PointerEventData data; public GameObject pressed; public Touch touch; }
    static readonly SortedDictionary<int, Finger> fingers = new SortedDictionary<int, Finger>();
    static readonly Queue<Action> nextFrames = new Queue<Action>();

    static Commands() { EngineLoop.AfterUpdate += EndOfFrame; }

    static void Pointer(string[] w)
    {
        bool hasPath = w.Length > 1 && !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        GameObject target = hasPath ? Find(w[1]) : null;
        for (var t = target?.transform; t != null; t = t.parent)
            if (!Visible(t.gameObject)) throw new ArgumentException(target.name + " is not on the screen");
        float[] n = w.Skip(hasPath ? 2 : 1).Select(Num).ToArray();
        switch (w[0])
        {
            case "down": Down(target, new Vector2(n[0], n[1]), n.Length > 2 ? (int)n[2] : 0); break;
            case "drag": Drag(new Vector2(n[0], n[1]), n.Length > 2 ? (int)n[2] : 0); break;
            case "up": Up(n.Length > 0 ? (int)n[0] : 0, target); break;
            case "pinch":
                Vector2 c = target.transform.position, from = new Vector2(n[0] / 2, 0);
                Down(target, c - from, 0);
                Down(target, c + from, 1);
                nextFrames.Enqueue(() => Drag(c - from + new Vector2(n[1], 0), 1));
                nextFrames.Enqueue(() => { Up(0, null); Up(1, null); });
                break;
        }
    }

    static void Down(GameObject target, Vector2 at, int id)
    {
        var f = fingers[id] = new Finger { pressed = target, touch = new Touch { position = at, phase = TouchPhase.Began } };
        f.data = new PointerEventData(EventSystem.current) { pointerId = id, position = at, pointerDrag = Handler<IDragHandler>(target) };
        Input.mousePosition = at;
        Input.touches = fingers.Values.Select(x => x.touch).ToArray();
        Send<IPointerDownHandler>(target, h => h.OnPointerDown(f.data));
    }

    static void Drag(Vector2 to, int id)
    {
        Finger f = Held(id);
        f.data.delta = f.touch.deltaPosition = to - f.data.position;
        f.data.position = f.touch.position = to;
        f.touch.phase = TouchPhase.Moved;
        Input.mousePosition = to;
        Input.touches = fingers.Values.Select(x => x.touch).ToArray();
        Send<IDragHandler>(f.data.pointerDrag, h => h.OnDrag(f.data));
    }

    /// <summary>Lifts the finger; over dropOn (no raycasts here, so the player names it) a dragged object is dropped.</summary>
    static void Up(int id, GameObject dropOn)
    {
        Finger f = Held(id);
        f.touch.phase = TouchPhase.Ended;
        Input.touches = fingers.Values.Select(x => x.touch).ToArray();
        Send<IPointerUpHandler>(f.pressed, h => h.OnPointerUp(f.data));
        if (f.data.pointerDrag != null) Send<IDropHandler>(dropOn, h => h.OnDrop(f.data));
    }

    static Finger Held(int id) => fingers.TryGetValue(id, out Finger f) ? f : throw new ArgumentException("no finger " + id + " down");

    /// <summary>After each frame: lifted fingers leave, the others rest (no delta) until moved again.</summary>
    static void EndOfFrame()
    {
        if (fingers.Count == 0) return;
        foreach (var e in fingers.ToArray())
        {
            if (e.Value.touch.phase == TouchPhase.Ended) fingers.Remove(e.Key);
            e.Value.touch.phase = TouchPhase.Stationary;
            e.Value.data.delta = e.Value.touch.deltaPosition = Vector2.zero;
        }
        if (nextFrames.Count > 0) nextFrames.Dequeue()();
        Input.touches = fingers.Values.Select(x => x.touch).ToArray();
    }

    /// <summary>The first object from target up its parents that handles T (as the event system sends them).</summary>
    static GameObject Handler<T>(GameObject target)
    {
        for (var t = target?.transform; t != null; t = t.parent)
            if (t.GetComponent<T>() != null) return t.gameObject;
        return null;
    }

    static void Send<T>(GameObject target, Action<T> call)
    {
        GameObject go = Handler<T>(target);
        if (go != null) foreach (var h in go.GetComponents<T>()) call(h);
    }

    /// <summary>
    /// A path of active object names from a root, such as InitCanvas/Login/LoginButton; name#2 is
    /// the second active object of that name there.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform found = Nth(EngineLoop.Roots.Select(g => g.transform), names[0]);
        for (int i = 1; i < names.Length && found != null; i++)
            found = Nth(found.Cast<Transform>(), names[i]);
        if (found == null) throw new ArgumentException("no active object " + path);
        return found.gameObject;
    }

    static Transform Nth(System.Collections.Generic.IEnumerable<Transform> all, string name)
    {
        string[] parts = name.Split('#');
        int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        return all.Where(t => t.gameObject.activeSelf && t.name == parts[0]).Skip(n - 1).FirstOrDefault();
    }

    public static void Click(GameObject target)
    {
        for (var t = target.transform; t != null; t = t.parent)
            if (!Visible(t.gameObject)) throw new ArgumentException(target.name + " is not on the screen");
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
            case CountryChooseComponent f when f.selected: text.Append(" (selected)"); break;
            case Image i when i.sprite != null: text.Append(" <").Append(i.sprite.name).Append('>'); break;
            case IsometricCamera cam: text.Append(" zoom ").Append(cam.zoomPercent.ToString("0.##", CultureInfo.InvariantCulture)); break;
            case LobbyCharacterController p: text.Append(" facing ").Append(p.transform.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture)); break;
            case CharacterInfoBar b: text.Append(" [").Append(b.Name).Append(" hp ").Append(b.health).Append(']'); break;
        }
    }

    static string Vec(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
}
