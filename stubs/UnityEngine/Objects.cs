// Stand-in for Unity's object model (Object, Component, Behaviour, MonoBehaviour, GameObject, Transform):
// only the members the scripts call, kept in the engine's lists so that the frame loop can run them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The object is removed at once, unlike Unity, which destroys it at the end of the current
        /// frame. Destroying a GameObject here leaves its children in place, while Unity destroys
        /// them too.
        /// </summary>
        public static void Destroy(Object target)
        {
            Component component = target as Component;
            if (component != null && component.gameObject != null)
            {
                component.gameObject.components.Remove(component);
                engine.behaviours.Remove(component as MonoBehaviour);
            }
            GameObject go = target as GameObject;
            if (go != null)
            {
                go.destroyed = true;
                engine.objects.Remove(go);
                foreach (Component c in go.components) engine.behaviours.Remove(c as MonoBehaviour);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            engine.startCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        Vector3 world;
        Transform parent;
        List<Transform> children = new List<Transform>();

        // Children move with their parent
        public Vector3 position
        {
            get { return world; }
            set
            {
                foreach (Transform child in children)
                {
                    Vector3 p = child.position;
                    child.position = new Vector3(p.x + value.x - world.x, p.y + value.y - world.y, p.z + value.z - world.z);
                }
                world = value;
            }
        }

        public void SetParent(Transform new_parent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = new_parent;
            if (parent != null) parent.children.Add(this);
        }

        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3((eulerAngles.x + x) % 360f, (eulerAngles.y + y) % 360f, (eulerAngles.z + z) % 360f);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool keep;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null) engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                T found = c as T;
                if (found != null) return found;
            }
            return null;
        }

        public IEnumerable<Component> allComponents() { return components.ToArray(); }

        // Sees active objects only, in creation order
        public static GameObject Find(string name)
        {
            // Compares names only, unlike Unity, which also accepts a path through the hierarchy
            // with '/'.
            return engine.objects.Find(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return engine.objects.FindAll(o => o.tag == tag).ToArray();
        }
    }
}
