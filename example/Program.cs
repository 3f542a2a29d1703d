// The host's part of the Unity player for the scripts in src/: starts "mainMenu", runs the frame
// loop, takes typed commands as the devices and physics would give them, and prints the screen.
// Usage: dotnet run --project example [WIDTH HEIGHT]   (commands on standard input; see README.md)
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Only exactly two arguments set the screen. A non-number throws outside the command loop
        // and ends the program.
        if (args.Length == 2)
        {
            Screen.width = int.Parse(args[0]);
            Screen.height = int.Parse(args[1]);
        }
        PlayerPrefs.path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
        // The builder must be set before the first Load. The Flush after it prints "level mainMenu
        // loaded".
        Engine.buildLevel = Levels.Build;
        Engine.Load("mainMenu");
        Flush();
        string line;
        // The loop ends when a script quits the application, when input runs out, or on the quit
        // command.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one separator. A blank line is skipped without a flush.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            // An exception from a command is printed as one line and the loop goes on. This
            // includes a script's own exception, which Engine.Send rethrows, and a failed level
            // build. The Flush after it still prints what was logged before the error.
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Flush();
        }
    }

    private static void Run(string[] w)
    {
        switch (w[0])
        {
            case "frames":
                // The count defaults to 1. The loop stops early on quit and flushes after each
                // frame, so events print frame by frame.
                int count = w.Length > 1 ? int.Parse(w[1]) : 1;
                for (int i = 0; i < count && !Application.quit; i++)
                {
                    Engine.Frame();
                    Flush();
                }
                break;
            case "key":
                // Key downs, touches and the click last for the next frame only, because Frame
                // clears them. Axis values stay until they are set again. Enum.Parse is
                // case-sensitive, so an unknown key name throws.
                Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                break;
            case "axis":
                Input.axes[w[1]] = Number(w[2]);
                break;
            case "click":
                GUI.click = new Vector2(Number(w[1]), Number(w[2]));
                break;
            case "touch":
                Input.touches = Input.touches.Append(new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = TouchPhase.Began }).ToArray();
                break;
            case "android":
                Application.platform = RuntimePlatform.Android;
                break;
            case "rpm":
                Rpm(Named(w[1]), Number(w[2]));
                break;
            case "velocity":
                Named(w[1]).GetComponent<Rigidbody>().velocity = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                break;
            case "hit":
                Hit(Named(w[1]), Number(w[2]), new Vector3(0f, 0f, Number(w[3])));
                break;
            case "trigger":
                Engine.Send(Named(w[1]), "OnTriggerEnter", Named(w[2]).GetComponent<Collider>());
                break;
            case "show":
                Show();
                break;
            case "inspect":
                Inspect(Named(w[1]));
                break;
            case "prefs":
                if (File.Exists(PlayerPrefs.path))
                {
                    foreach (string pref in File.ReadAllLines(PlayerPrefs.path)) Console.WriteLine(pref.Replace('\t', ' '));
                }
                break;
            default:
                Console.WriteLine("unknown command " + w[0]);
                break;
        }
    }

    // What physics reports of the wheels of an object: each turns at RPM.
    public static void Rpm(GameObject body, float rpm)
    {
        // This covers the object itself and its direct children only, among objects in the scene.
        // "rpm car0 500" sets car0.wheel0 to car0.wheel3.
        foreach (GameObject o in Engine.scene.Where(o => o == body || o.transform.parent == body.transform))
        {
            WheelCollider wheel = o.GetComponent<WheelCollider>();
            if (wheel != null) wheel.rpm = rpm;
        }
    }

    // What physics reports of a collision at relative speed SPEED (along z), with one contact at
    // a point local to the object.
    public static void Hit(GameObject body, float speed, Vector3 localContact)
    {
        // The local contact point is rotated and then moved. For car0 at (0, 0.5, 20) with a yaw
        // of 180, the local point (0, 0, 2) becomes (0, 0.5, 18).
        Engine.Send(body, "OnCollisionEnter", new Collision
        {
            relativeVelocity = new Vector3(0f, 0f, speed),
            contacts = new[] { new ContactPoint { point = body.transform.rotation * localContact + body.transform.position } }
        });
    }

    private static void Show()
    {
        Console.WriteLine("level " + Engine.level + " (" + Screen.width + "x" + Screen.height + "), time " + Text(Time.time) + ", time scale " + Text(Time.timeScale)
            + ", quality " + QualitySettings.currentLevel + ", audio " + (AudioListener.pause ? "paused" : "on"));
        // Only active roots are listed here; children show up only through inspect.
        Console.WriteLine("objects: " + string.Join(" ", Engine.scene.Where(o => o.activeInHierarchy && o.transform.parent == null).Select(o => o.name)));
        foreach (GameObject o in Engine.scene.Where(o => o.activeInHierarchy))
        {
            GUITexture shown = o.GetComponent<GUITexture>();
            if (shown != null && shown.enabled) Console.WriteLine("texture " + o.name + " " + shown.GetScreenRect());
        }
        foreach (Drawn drawn in GUI.drawn) Console.WriteLine(drawn);
    }

    private static void Inspect(GameObject o)
    {
        Console.WriteLine(o.name + (o.activeSelf ? " active" : " inactive") + ", position " + o.transform.position + ", rotation " + o.transform.eulerAngles + ", local position " + o.transform.localPosition);
        foreach (Component c in o.GetComponents<Component>())
        {
            Type type = c.GetType();
            // Static fields are listed only for the scripts' own assembly, so shared values such
            // as CarControl.CO2 appear; stub components show instance fields only.
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | (type.Assembly == typeof(CarControl).Assembly ? BindingFlags.Static : 0);
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", type.GetFields(flags).Select(f => f.Name + " " + Value(f.GetValue(c)))));
        }
    }

    /// <summary>
    /// Other named engine objects print by name, but a Material prints through its ToString with
    /// colour and texture. Arrays recurse, so gearRatio prints as [3, 2, 1.4, 1].
    /// </summary>
    private static string Value(object value)
    {
        if (value == null) return "null";
        if (value is float) return Text((float)value);
        if (value is GUIStyle) return ((GUIStyle)value).name;
        if (value is UnityEngine.Object && !(value is Material)) return ((UnityEngine.Object)value).name;
        if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Value)) + "]";
        return value.ToString();
    }

    private static GameObject Named(string name)
    {
        // Takes the first match in scene order.
        GameObject o = Engine.Find(name);
        if (o == null) throw new ArgumentException("no object named " + name + " in " + Engine.level);
        return o;
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static string Text(float f)
    {
        // Prints up to three decimals, so 1.23456 becomes "1.235" and 2f becomes "2".
        return f.ToString("0.###", CultureInfo.InvariantCulture);
    }

    private static void Flush()
    {
        foreach (string e in Engine.events) Console.WriteLine(e);
        // Clearing after printing means each event is printed only once.
        Engine.events.Clear();
    }
}
