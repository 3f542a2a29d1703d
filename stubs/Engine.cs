// Stand-in for the Unity player's own loop (Unity can't be had here): the scene of the loaded
// level, level loading through the host's builder, the frame loop that calls the scripts'
// private message methods by reflection, and a log of what the scripts asked of the engine and
// its plug-ins (levels, ads, fades, clips, quitting) for the host to print. No physics and no
// renderer: the host hands in what they would report.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static List<GameObject> scene = new List<GameObject>();
        public static List<string> events = new List<string>();
        public static string level;
        public static Action<string> buildLevel;
        internal static List<Invocation> invokes = new List<Invocation>();

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        public static void Load(string name)
        {
            scene.Clear();
            invokes.Clear();
            GUI.drawn.Clear();
            level = name;
            events.Add("level " + name + " loaded");
            buildLevel(name);
        }

        public static void Add(GameObject go)
        {
            scene.Add(go);
            foreach (Transform child in go.transform.children) Add(child.gameObject);
        }

        public static void Remove(GameObject go)
        {
            scene.Remove(go);
            foreach (Transform child in go.transform.children) Remove(child.gameObject);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.name == name);
        }

        // One frame: Start once for new behaviours, FixedUpdate (not while time stands still),
        // Update, due Invoke calls, LateUpdate and the GUI pass; then the frame's key downs,
        // touches and click end, and a level asked for is loaded.
        public static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            if (Time.timeScale > 0f) Each("FixedUpdate");
            Each("Update");
            foreach (Invocation call in invokes.FindAll(c => c.time <= Time.time))
            {
                invokes.Remove(call);
                if (scene.Contains(call.target.gameObject)) Send(call.target, call.method);
            }
            Each("LateUpdate");
            GUI.drawn.Clear();
            GUI.inPass = true;
            Each("OnGUI");
            GUI.inPass = false;
            GUI.click = null;
            Input.keysDown.Clear();
            Input.touches = new Touch[0];
            if (Application.levelAsked != null)
            {
                string name = Application.levelAsked;
                Application.levelAsked = null;
                Load(name);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Live(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy && scene.Contains(b.gameObject);
        }

        private static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && Live(b)) Send(b, message);
            }
        }

        // What physics reports to a game object (a collision, a trigger) goes to each of its scripts.
        public static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, message, argument);
        }

        private static void Send(MonoBehaviour target, string message, object argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
