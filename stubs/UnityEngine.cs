// Stand-in for the Unity engine: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The clone is a blank GameObject with no components in this stub, whereas Unity copies
        /// the original's components.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)new GameObject(original.name + "(Clone)");

        /// <summary>
        /// Removes the object at once in this stub, whereas Unity destroys it at the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        // The objects that exist: the scene.
        public static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string tag;
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                Call(component, methodName);
            }
        }

        static void Call(Component component, string methodName) =>
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);

        public static GameObject Find(string name) => scene.Find(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform
    {
        public Vector3 position;
    }

    public record struct Vector3(float x, float y, float z);

    public class Sprite : Object
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public static class Resources
    {
        // A prefab is an asset, not a scene object: a blank one named after the path's last part.
        public static Object Load(string path)
        {
            // Gives a blank object named after the path's last part for any path, whereas Unity
            // loads the asset and returns null when none exists.
            GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            Object.Destroy(prefab);
            return prefab;
        }
    }

    // The mouse and the clock: plain values that the caller sets.
    public static class Input
    {
        public static readonly bool[] buttonsDown = new bool[3];

        public static bool GetMouseButton(int button) => buttonsDown[button];
    }

    public static class Time
    {
        public static float deltaTime;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
