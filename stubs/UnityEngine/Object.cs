// Stand-in for the Unity engine (not Unity): objects, components and the scene they live in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones as Unity does: a new instance of each component, public fields copied,
        /// references to the original's own components (inside arrays too) pointed at the clone's.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var clone = new GameObject(source.name + "(Clone)") { activeSelf = source.activeSelf };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            var copies = new Dictionary<object, object> { [source] = clone, [source.transform] = clone.transform };
            foreach (var component in source.components.Skip(1))
                copies[component] = clone.Attach((Component)Activator.CreateInstance(component.GetType()));
            // Only public instance fields are copied here; Unity also copies private fields marked
            // SerializeField and skips public fields of types it cannot serialize.
            foreach (var component in source.components.Skip(1))
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(copies[component], Remap(field.GetValue(component), copies));
            foreach (var script in clone.components.OfType<MonoBehaviour>())
                PlayerLoop.Load(script);
            return (Object)copies[original];
        }

        static object Remap(object value, Dictionary<object, object> copies)
        {
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), copies), i);
                return copy;
            }
            return value != null && copies.TryGetValue(value, out var mapped) ? mapped : value;
        }

        /// <summary>Takes the object out of the scene; its coroutines end with it.</summary>
        public static void Destroy(Object obj)
        {
            // This stub takes only a GameObject, so a component fails this cast, and removes it at
            // once; Unity also destroys single components and delays destruction until after the
            // current Update loop.
            var gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            GameObject.scene.Remove(gameObject);
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return GameObject.scene.Where(g => includeInactive || g.activeSelf)
                .SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>Scene objects in load order; prefabs are not in it.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        internal readonly bool inScene;

        internal bool destroyed;

        public bool activeSelf { get; internal set; } = true;

        public Transform transform => (Transform)components[0];

        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            Attach(new Transform());
            if (inScene)
                scene.Add(this);
        }

        /// <summary>Stand-in only: a prefab, kept out of the scene, for Instantiate to clone.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = (T)Attach(new T());
            if (inScene && component is MonoBehaviour script)
                PlayerLoop.Load(script);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        /// <summary>Calls the named method on each of this object's scripts.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                var method = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method == null)
                    continue;
                received = true;
                PlayerLoop.Call(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 eulerAngles => rotation.euler;

        /// <summary>Turns by the given degrees about each axis (rotations about one axis add up exactly).</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var e = rotation.euler + new Vector3(xAngle, yAngle, zAngle);
            rotation = new Quaternion { euler = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)) };
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }
}
