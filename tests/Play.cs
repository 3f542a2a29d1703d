/*
 * The constructor returns the engine, input, time, audio, quality and script statics to a start
 * state and points PlayerPrefs at a fresh temporary file. The helpers feed clicks, keys and
 * touches in and run frames through Engine. Because all tests share this static state, the
 * assembly attribute makes them run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from fresh PlayerPrefs and static state, and plays the levels that example/
// builds through the engine's frame loop.
public abstract class Play : IDisposable
{
    /// <summary>
    /// A file name unique to each test, so prefs saved by one test never reach another; Dispose
    /// deletes it.
    /// </summary>
    private readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    protected Play()
    {
        // Every static field of every type in the scripts' assembly is set to null, which gives a
        // value type its default, so counts and flags such as CarControl.CO2 start over.
        foreach (FieldInfo f in typeof(CarControl).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
        {
            f.SetValue(null, null);
        }
        Engine.scene.Clear();
        Engine.events.Clear();
        Application.levelAsked = null;
        Application.quit = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Time.time = 0f;
        Time.timeScale = 1f;
        Input.axes.Clear();
        Input.keysDown.Clear();
        Input.touches = new Touch[0];
        GUI.click = null;
        AudioListener.pause = false;
        QualitySettings.currentLevel = QualityLevel.Fantastic;
        PlayerPrefs.path = prefs;
        Engine.buildLevel = Levels.Build;
    }

    public void Dispose()
    {
        // File.Delete does nothing when no pref was ever saved.
        File.Delete(prefs);
    }

    protected static void Frames(int count = 1)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static void Click(float x, float y)
    {
        GUI.click = new Vector2(x, y);
        Frames();
    }

    protected static void Key(KeyCode key)
    {
        Input.keysDown.Add(key);
        Frames();
    }

    protected static void Touch(float x, float y)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
        Frames();
    }

    protected static GameObject Find(string name)
    {
        return Engine.Find(name);
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Engine.Find(name).GetComponent<T>();
    }

    protected static object Private(object script, string field)
    {
        return script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
    }

    protected static bool Drawn(string style, float y)
    {
        // Half a pixel of slack lets ratios such as 720 / 1.34 match a drawn y.
        return GUI.drawn.Exists(d => d.style == style && Math.Abs(d.rect.y - y) < 0.5f);
    }

    protected static void Start(string level)
    {
        Engine.Load(level);
        Frames();
    }
}
