// Stand-in of the game engine (UnityEngine), not the engine: objects, components and their lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Base of everything the engine holds.
    public class Object
    {
        public string name;

        // Copies the original's object and components, points the copy's references to the
        // original's components at the copy's, and parents it keeping its local pose.
        public static T Instantiate<T>(T original, Transform parent) where T : Component
        {
            GameObject source = original.gameObject;
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.SetActive(false);
            copy.components.Clear();
            foreach (Component part in source.components)
            {
                var clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = false;
                copy.components.Add(clone);
            }

            foreach (Component clone in copy.components)
            for (Type type = clone.GetType(); type != null; type = type.BaseType)
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                       BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.GetValue(clone) is Component target && target.gameObject == source)
                    field.SetValue(clone, copy.components[source.components.IndexOf(target)]);
            }

            copy.transform.SetParent(parent);
            copy.SetActive(source.activeSelf);
            return (T)copy.components[source.components.IndexOf(original)];
        }

        // Nothing native is held here, so there is nothing to free.
        public static void Destroy(Object obj)
        {
        }

        // The components of type T on active objects.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Objects.Where(made => made.activeSelf).SelectMany(made => made.components).OfType<T>().ToArray();
    }

    // An object of the scene: a transform and the components on it. Activation is per object.
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) component.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (Component component in components.ToList())
                if (value) component.Enable();
                else component.Call("OnDisable");
        }
    }

    // A part of a GameObject.
    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;

        // Awake once, then OnEnable.
        internal void Enable()
        {
            if (!awoken) Call("Awake");
            awoken = true;
            Call("OnEnable");
        }

        // Calls a lifecycle method by name, private ones and those of base types included.
        internal void Call(string method, params object[] args)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public |
                                                         BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info == null) continue;
                info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                return;
            }
        }
    }

    // A scripted component.
    public class MonoBehaviour : Component
    {
    }

    // A data asset.
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    // Position and rotation of an object, relative to its parent; no scale.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public Vector3 position => parent == null ? localPosition : parent.position + parent.rotation * localPosition;

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 up => rotation * Vector3.up;

        // Keeps the local pose.
        public void SetParent(Transform parent) => this.parent = parent;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
