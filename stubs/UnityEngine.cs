// Stand-in for Unity's engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): only the
// members that the scripts and the example call, with no rendering, physics or input. The engine's
// own part (copies, scene loading, frames) is in Game_copy.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class ScriptableObject : Object { }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>A new object goes into the scene of the current copy, as in Unity.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Game_copy.current.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unlike Unity, turning an object on or off here calls no OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        /// <summary>Calls the method of that name on every behaviour of the object that has one.</summary>
        public void SendMessage(string methodName)
        {
            // A message with no receiver is silently dropped; Unity's default SendMessage logs an
            // error instead.
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour) Game_copy.call(behaviour, methodName);
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
        public Vector3 position { get; set; }

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>As Unity's integer Range: max is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenu : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is replaced at once, inside the caller; Unity completes the load only in the
        /// next frame.
        /// </summary>
        public static void LoadScene(string sceneName) { Game_copy.current.load_scene(sceneName); }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) { listeners.Add(call); }
        public void Invoke() { foreach (Action call in listeners) call(); }
    }
}
