// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): not the engine, only the members that this
// project's code calls, so that its scripts build and run as a plain .NET program.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        readonly string name;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.activeSelf && o.name == name);
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(component, null);
                    received = true;
                }
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Unity's conversion is also false for a destroyed object; this stub checks only for null.
        /// </summary>
        public static implicit operator bool(GameObject o)
        {
            return o is not null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; } = string.Empty;

        public static event Action quitting;

        public static void LoadLevel(string name)
        {
            // This stub only empties the object list and loads no objects, while Unity replaces
            // the scene with the level's own objects.
            GameObject.scene.Clear();
            loadedLevelName = name;
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }

        public static void OpenURL(string url)
        {
            // Prints the URL, where Unity would open it.
            Console.WriteLine("OpenURL " + url);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
