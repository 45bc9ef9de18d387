// The engine's own part of the Unity stand-in: each player is one running copy of the game, with
// its loaded scene and the network messages queued for it. The example sets the current copy
// before it acts for a player; scenes are built by the builders registered by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Game_copy
    {
        public static Game_copy current;
        public static readonly Dictionary<string, Action> scene_builders = new Dictionary<string, Action>();

        public string scene_name;
        public List<GameObject> objects = new List<GameObject>();
        internal readonly Queue<Action> messages = new Queue<Action>();
        HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>Ends the scene that is loaded (OnDisable) and builds the named one (OnEnable).</summary>
        public void load_scene(string name)
        {
            call_all("OnDisable");
            objects = new List<GameObject>();
            started = new HashSet<MonoBehaviour>();
            scene_name = name;
            scene_builders[name]();
            call_all("OnEnable");
        }

        /// <summary>
        /// Delivers the messages queued before the frame, then Start once, FixedUpdate, Update and
        /// LateUpdate on every behaviour active in its hierarchy.
        /// </summary>
        public void run_frame()
        {
            current = this;
            for (int count = messages.Count; count > 0; count--) messages.Dequeue()();
            foreach (MonoBehaviour behaviour in behaviours())
                if (behaviour.gameObject.activeInHierarchy && started.Add(behaviour)) call(behaviour, "Start");
            call_all("FixedUpdate");
            call_all("Update");
            call_all("LateUpdate");
        }

        IEnumerable<MonoBehaviour> behaviours() =>
            objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());

        /// <summary>Stops at a scene change, so no behaviour of an ended scene is called.</summary>
        void call_all(string method)
        {
            List<GameObject> scene = objects;
            foreach (MonoBehaviour behaviour in behaviours())
            {
                if (objects != scene) return;
                if (behaviour.gameObject.activeInHierarchy) call(behaviour, method);
            }
        }

        /// <summary>Calls a method without parameters by name, private or not, as Unity does.</summary>
        public static void call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                ?.Invoke(behaviour, null);
        }
    }
}
