// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts,
// the start and the tests call, so that the scripts run in a console program. No scene is drawn
// or loaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Takes the object out of the scene, so GameObject.Find no longer gives it.</summary>
        public static void Destroy(Object obj)
        {
            GameObject.live.Remove(obj as GameObject);
        }

        /// <summary>No scene is ever unloaded here, so every object already outlives a load.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(o => o.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Calls the method of that name on each component that has one, with the value where it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Int values by key, kept between runs in PlayerPrefs.txt beside the program.</summary>
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (values == null)
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                    : new Dictionary<string, int>();
            return values;
        }

        public static int GetInt(string key)
        {
            int value;
            Values().TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(path);
        }
    }

    public static class Application
    {
        /// <summary>The level that LoadLevel was last asked for; null until then.</summary>
        public static string loadedLevelName;
        /// <summary>Set once Quit is called.</summary>
        public static bool hasQuit;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("Loading level " + name);
        }

        public static void Quit()
        {
            hasQuit = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
