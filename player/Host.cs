// The host's part of Unity for this game: runs frames and turns typed commands into taps, drags,
// keys, messages and waits, printing what a person would see.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Tap, drag, key and load each end with a Frame call, but send and show run none, so what a sent
/// message changes appears only after the next command that advances frames.
/// </summary>
public static class Host
{
    /// <summary>
    /// Every line this class prints goes through this writer. It is settable, so the output can be
    /// sent somewhere other than the console.
    /// </summary>
    public static TextWriter Out = Console.Out;
    /// <summary>
    /// Main prints this once at start, and Run prints it again for an unknown command or arguments
    /// that fail to parse.
    /// </summary>
    public const string Commands = "Commands: wait SECONDS | tap NAME [COUNT] | drag NAME DX | key K | send NAME METHOD [ARG] | show NAME | load N | quit";

    /// <summary>Starts the game as the phone does, on scene 0 unless told otherwise, with the
    /// saved preferences.</summary>
    public static void Start(string prefsPath, int scene = 0)
    {
        // Engine.Reset comes first. Register then fills Engine.Scenes with the builders for scenes
        // 0 to 2, and only after that is the first scene requested.
        Engine.Reset();
        PlayerPrefs.Path = prefsPath;
        Scenes.Register();
        Load(scene);
    }

    public static void Frame()
    {
        // Compares the engine's load count before and after one frame. A load during that frame is
        // reported once, naming whichever scene is loaded when the frame ends.
        int loads = Engine.SceneLoads;
        Engine.Frame();
        if (Engine.SceneLoads != loads) Out.WriteLine("Scene " + Engine.LoadedScene + " loaded");
    }

    public static void Wait(float seconds)
    {
        // Counts 60 frames to the second and rounds to whole frames. Half a second runs 30 frames,
        // while 0.005 seconds (0.3 frames) and any negative value run none.
        for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
    }

    public static void Load(int scene)
    {
        // The Frame that follows the request is where a change in Engine.SceneLoads gets noticed
        // and printed.
        SceneManager.LoadScene(scene);
        Frame();
    }

    /// <summary>The object of that name, an active and tappable one first.</summary>
    public static GameObject Named(string name) => Engine.Objects.Where(o => o.name == name)
        .OrderByDescending(o => o.activeInHierarchy).ThenByDescending(o => o.GetComponent<BoxCollider2D>()?.enabled == true).FirstOrDefault();

    /// <summary>
    /// Returns the object only when Engine.MouseDown accepted the press. Otherwise it prints the
    /// reason and returns null, and no frame has run.
    /// </summary>
    static GameObject Pressed(string name)
    {
        var go = Named(name);
        if (go == null) Out.WriteLine(name + ": no such object");
        else
        {
            // The mouse is placed over the object's screen point before the press, so anything
            // reading Input.mousePosition during the press sees that point.
            Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
            if (Engine.MouseDown(go)) return go;
            Out.WriteLine(name + " is not tappable");
        }
        return null;
    }

    /// <summary>Each tap presses for a frame and releases for a frame.</summary>
    public static bool Tap(string name, int count = 1)
    {
        // A count of 0 or less taps nothing and returns true. A failed press stops the loop and
        // returns false, and taps already made stay made. Each tap costs two frames, so "tap X 3"
        // runs six.
        for (int i = 0; i < count; i++)
        {
            var go = Pressed(name);
            if (go == null) return false;
            Frame();
            // MouseUp is called between frames, one frame after the press, so press and release
            // never fall in the same frame.
            Engine.MouseUp(go);
            Frame();
        }
        return true;
    }

    /// <summary>Presses the object, moves DX world units sideways over ten frames and lets go.</summary>
    public static bool Drag(string name, float dx)
    {
        var go = Pressed(name);
        if (go == null) return false;
        // The path is measured from the position read before any frame runs. It does not follow
        // the object if the drag moves it.
        var start = go.transform.position;
        for (int i = 1; i <= 10; i++)
        {
            // Step i puts the mouse i tenths of the way along. With dx 2 the offsets are 0.2, 0.4
            // and so on up to 2 world units right, and a negative dx drags left. Ten moves plus
            // the release frame make eleven frames.
            Input.mousePosition = Camera.main.WorldToScreenPoint(start + new Vector3(dx * i / 10, 0, 0));
            Frame();
        }
        Engine.MouseUp(go);
        Frame();
        return true;
    }

    public static void Key(string key)
    {
        // Case is ignored, so "key space" and "key Space" match. An unknown key name throws
        // ArgumentException, which Run turns into the usage text.
        Input.PressKey(Enum.Parse<KeyCode>(key, true));
        Frame();
    }

    /// <summary>Unity's SendMessage, as animation and inspector events use it.</summary>
    public static void Send(string name, string method, string arg = null)
    {
        var go = Named(name);
        // Named ranks active objects first, so this fails only when no object of that name is
        // active at all.
        if (go == null || !go.activeInHierarchy)
        {
            Out.WriteLine(name + ": no such active object");
            return;
        }
        // "3" is sent as int 3, "2.5" as float 2.5 (read with invariant culture) and "on" as the
        // string itself. With no argument, null is sent.
        object value = arg == null ? null : int.TryParse(arg, out var i) ? i : float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : arg;
        go.SendMessage(method, value);
    }

    public static string Show(string name)
    {
        var go = Named(name);
        if (go == null) return name + ": no such object";
        // Position and rotation are world values, while scale is local.
        var s = new StringBuilder($"{name}: active={go.activeInHierarchy} position={go.transform.position} rotation={go.transform.eulerAngles} scale={go.transform.localScale}");
        if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sr)
            s.Append($" sprite={sr.sprite?.name} renderer={(sr.enabled ? "on" : "off")} color={sr.color} material={sr.material.color}");
        if (go.GetComponent<BoxCollider2D>() is BoxCollider2D box) s.Append(" collider=" + (box.enabled ? "on" : "off"));
        if (go.GetComponent<AudioSource>() is AudioSource audio) s.Append(" volume=" + audio.volume.ToString("0.###", CultureInfo.InvariantCulture));
        // A NumContainerController keeps its digits under child 0, as Scenes.Number builds it,
        // while a NumField keeps them directly under itself. Any other object shows no digits.
        var digits = go.GetComponent<NumContainerController>() != null ? go.transform.GetChild(0) : go.GetComponent<NumField>() != null ? go.transform : null;
        if (digits != null) s.Append($" digits=\"{Digits(digits)}\"");
        return s.ToString();
    }

    /// <summary>The digits a number display shows, highest first, blanks left out.</summary>
    public static string Digits(Transform digits) => string.Concat(Enumerable.Range(0, digits.childCount).Reverse()
        .Select(i => digits.GetChild(i).GetComponent<SpriteRenderer>().sprite).Where(sp => sp != Scenes.Blank).Select(sp => sp.name));

    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Words are split on spaces only, and blank lines are skipped.
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                switch (w[0])
                {
                    case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                    case "tap": Tap(w[1], w.Length > 2 ? int.Parse(w[2]) : 1); break;
                    case "drag": Drag(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                    case "key": Key(w[1]); break;
                    case "send": Send(w[1], w[2], w.Length > 3 ? w[3] : null); break;
                    // Only show joins the remaining words, so a name with a space such as "Main
                    // Camera" works here but not with tap, drag or send.
                    case "show": Out.WriteLine(Show(string.Join(" ", w.Skip(1)))); break;
                    case "load": Load(int.Parse(w[1])); break;
                    case "quit": return;
                    default: Out.WriteLine(Commands); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                // A missing word, an unparsable number or an unknown key prints the usage and
                // moves on to the next line. Other exceptions are not caught here.
                Out.WriteLine(Commands);
            }
        }
    }
}
