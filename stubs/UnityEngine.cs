// Stand-in for the Unity engine, which cannot be had here: only the members the game calls.
// Nothing is drawn. As in the engine, AddComponent sends the new component its Awake, and
// SendMessage calls a method by name on every component of an object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent;

        public int childCount
        {
            get { return this.children.Count; }
        }

        public Transform GetChild(int index)
        {
            return this.children[index];
        }

        public void SetParent(Transform newParent)
        {
            this.parent?.children.Remove(this);
            this.parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
        }

        /// <summary>
        /// Only the flag changes in this stub. In Unity, SetActive also deactivates the children in
        /// the hierarchy and sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A name that no component defines is skipped silently here. Unity's SendMessage, by
        /// default, logs an error when no receiver is found.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in this.components.ToArray())
            {
                Send(component, methodName);
            }
        }

        static void Send(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(component, null);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static readonly Color blue = new Color(0f, 0f, 1f, 1f);
        public static readonly Color red = new Color(1f, 0f, 0f, 1f);
        public static readonly Color green = new Color(0f, 1f, 0f, 1f);
        /// <summary>
        /// Unity's Color.yellow is (1, 0.92, 0.016, 1), not the pure yellow given here.
        /// </summary>
        public static readonly Color yellow = new Color(1f, 1f, 0f, 1f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
