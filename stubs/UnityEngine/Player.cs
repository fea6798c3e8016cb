// Stand-in for the Unity player loop: scenes, frames, coroutines and a text screen driven by
// commands (click N, type N TEXT, key NAME, wait S, quit). Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>The scene table: what each scene's GameObject holds.</summary>
        public static readonly Dictionary<string, Action<GameObject>> Scenes = new Dictionary<string, Action<GameObject>>();
        public static bool Ended;
        public static List<string> Screen = new List<string>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;
        static bool undrawn;
        static double time;
        static int frame;
        static StringBuilder output = new StringBuilder();
        static List<string> printed = new List<string>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int yieldedAt;
            public double until;
            public bool nextFrame;
            public bool stopped;
        }

        /// <summary>Starts at the first scene, then reads one command a line until the input or the program ends.</summary>
        public static void Run(string firstScene)
        {
            Console.Write(Start(firstScene));
            string line;
            while (!Ended && (line = Console.ReadLine()) != null) Console.Write(Do(line));
        }

        /// <summary>Loads the scene and draws it; returns what was printed.</summary>
        public static string Start(string scene)
        {
            Ended = false;
            printed = new List<string>();
            pendingScene = scene;
            LoadScene();
            Frame();
            Settle();
            return Flush();
        }

        /// <summary>
        /// Carries out one command in the next frame, draws its result in the frame after, and returns
        /// what it printed: events, then the screen if it changed.
        /// </summary>
        public static string Do(string command)
        {
            string[] words = command.Trim().Split(' ', 3);
            try
            {
                switch (words[0])
                {
                    case "click": GUI.clickAt = int.Parse(words[1]); break;
                    case "type": GUI.typeAt = int.Parse(words[1]); GUI.typed = words.Length > 2 ? words[2] : ""; break;
                    case "key":
                        Event.current.keyCode = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                        Event.current.type = EventType.KeyDown;
                        break;
                    case "wait":
                        int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime);
                        for (int i = 2; i < frames && !Ended; i++) Frame();
                        break;
                    case "quit": Application.Quit(); break;
                    default: Print("?? commands: click N, type N TEXT, key NAME, wait S, quit"); return Flush();
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Print("?? " + command);
                return Flush();
            }
            for (int i = 0; i < 2 && !Ended; i++) Frame();
            Settle();
            return Flush();
        }

        /// <summary>Runs frames while a new scene is undrawn or a coroutine waits for the next frame.</summary>
        static void Settle()
        {
            for (int i = 0; i < 30 && !Ended && (undrawn || routines.Any(r => r.nextFrame)); i++) Frame();
        }

        static void Frame()
        {
            frame++;
            // Unity calls Awake as an object is created or loaded, but here Awake waits for the
            // start of the next frame, and Start follows in that same frame, before Update.
            foreach (Component c in Components().Where(c => !c.awoken).ToList()) { c.awoken = true; Call(c, "Awake"); }
            foreach (Component c in Components().Where(c => !c.started).ToList()) { c.started = true; Call(c, "Start"); }
            CallAll("Update");
            foreach (Routine r in routines.ToList())
                if (!r.stopped && r.yieldedAt < frame && time + 1e-6 >= r.until) Advance(r);
            GUI.drawn = new List<string>();
            // Unity may call OnGUI several times a frame, once for each event; here it runs once a
            // frame, with the single event the last command set, and only that pass's GUI.drawn
            // becomes the screen.
            CallAll("OnGUI");
            Screen = GUI.drawn;
            undrawn = false;
            GUI.clickAt = GUI.typeAt = -1;
            Event.current.type = EventType.Repaint;
            Event.current.keyCode = KeyCode.None;
            // Time moves by a fixed Time.deltaTime each frame rather than by the clock as in
            // Unity, so a wait of S seconds always runs the same count of frames.
            time += Time.deltaTime;
            if (pendingScene != null) LoadScene();
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            Action<GameObject> build;
            if (!Scenes.TryGetValue(name, out build))
            {
                Print("!! no scene " + name);
                return;
            }
            objects = new List<GameObject>();
            routines = new List<Routine>();
            GameObject scene = new GameObject { name = name };
            objects.Add(scene);
            build(scene);
            undrawn = true;
            Print("-> scene " + name);
        }

        static IEnumerable<Component> Components()
        {
            return objects.ToList().SelectMany(g => g.components.ToList());
        }

        internal static void CallAll(string method)
        {
            foreach (Component c in Components()) Call(c, method);
        }

        static void Call(Component c, string method)
        {
            // Only removal from its GameObject stops the calls, so a disabled component or an
            // inactive object still gets Update and OnGUI here, where Unity would skip them.
            if (c.gameObject == null || !c.gameObject.components.Contains(c)) return;
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Print("!! " + c.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            try
            {
                if (r.steps.MoveNext() && !r.stopped)
                {
                    WaitForSeconds wait = r.steps.Current as WaitForSeconds;
                    r.yieldedAt = frame;
                    r.until = wait == null ? time : time + wait.seconds;
                    r.nextFrame = wait == null;
                    return;
                }
            }
            catch (Exception e)
            {
                Print("!! " + r.owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message);
            }
            r.stopped = true;
            routines.Remove(r);
        }

        internal static void StopRoutines(Component owner)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner).ToList())
            {
                r.stopped = true;
                routines.Remove(r);
            }
        }

        internal static void Print(string line)
        {
            output.AppendLine(line);
        }

        static string Flush()
        {
            if (!Screen.SequenceEqual(printed))
            {
                printed = Screen;
                output.AppendLine();
                foreach (string line in Screen) output.AppendLine(line);
            }
            string text = output.ToString();
            output.Clear();
            return text;
        }
    }
}
