// Stand-in for the engine's player loop: Start once before a component's first Update, Update every frame in
// creation order, coroutines, and the scene swap at the end of the frame. The host drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class engine
    {
        public static float frame_step = 1f / 60f;
        public static TextWriter output = Console.Out;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        // The host's list of scenes and the builder that makes a scene's objects
        public static List<string> scenes = new List<string>();
        public static Action<string> build_scene;
        public static string loaded_scene;
        public static int loaded_level;
        public static string pending_level;

        class coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float wait;
            public bool end_of_frame;
        }
        static List<coroutine> coroutines = new List<coroutine>();

        public static void reset()
        {
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            Input.keys_down.Clear();
            Input.touches.Clear();
            Time.timeScale = 1f;
            pending_level = null;
            loaded_scene = null;
            loaded_level = 0;
        }

        // Calls a script's message (Start, Update, OnClick) whatever its access; null when it has none
        public static object send(Component target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method == null ? null : method.Invoke(target, null);
        }

        public static void frame()
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                // Start is sent even to a disabled script, unlike Unity, which waits until the
                // script is enabled.
                if (!behaviours[i].started)
                {
                    behaviours[i].started = true;
                    // A Start declared as IEnumerator is run as a coroutine by Unity. Here its
                    // returned enumerator is dropped, so none of its body runs.
                    send(behaviours[i], "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && b.enabled && behaviours.Contains(b)) send(b, "Update");
            }
            foreach (coroutine c in coroutines.ToArray())
            {
                if (c.end_of_frame) continue;
                c.wait -= Time.deltaTime;
                if (c.wait <= 0f) advance(c);
            }
            foreach (coroutine c in coroutines.ToArray())
            {
                if (c.end_of_frame)
                {
                    c.end_of_frame = false;
                    advance(c);
                }
            }
            Input.keys_down.Clear();
            if (pending_level != null) swap();
        }

        internal static void startCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            coroutine c = new coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            advance(c);
        }

        static void advance(coroutine c)
        {
            if (!behaviours.Contains(c.owner) || !c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            WaitForSeconds seconds = c.routine.Current as WaitForSeconds;
            c.wait = seconds != null ? seconds.seconds : 0f;
            c.end_of_frame = c.routine.Current is WaitForEndOfFrame;
        }

        static void swap()
        {
            string name = pending_level;
            pending_level = null;
            if (!scenes.Contains(name))
            {
                Debug.Log("Level '" + name + "' couldn't be loaded: it is not in the list of scenes");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.keep) Object.Destroy(go);
            }
            coroutines.RemoveAll(c => !behaviours.Contains(c.owner));
            loaded_scene = name;
            loaded_level = scenes.IndexOf(name);
            build_scene(name);
        }
    }
}
