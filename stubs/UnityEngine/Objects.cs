// Stand-in for the Unity engine: objects, components and the frames that run the behaviours.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This stand-in never unloads a scene, so every object already outlives a scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Takes the behaviours of a destroyed game object (or a destroyed behaviour) out of the frames.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
            {
                MonoBehaviour.running.Remove(obj as MonoBehaviour);
                return;
            }
            foreach (Component component in gameObject.components)
            {
                MonoBehaviour.running.Remove(component as MonoBehaviour);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// As in the engine, a behaviour's Awake runs as soon as it is added.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                MonoBehaviour.running.Add(behaviour);
                behaviour.Call("Awake");
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> running = new List<MonoBehaviour>();

        private bool started;

        /// <summary>
        /// Runs one frame: Start for every enabled behaviour on an active object that has not started
        /// yet, then Update for each of them.
        /// </summary>
        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in running.ToArray())
            {
                if (behaviour.IsActive() && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in running.ToArray())
            {
                if (behaviour.IsActive() && running.Contains(behaviour))
                {
                    behaviour.Call("Update");
                }
            }
        }

        private bool IsActive()
        {
            return enabled && gameObject.activeSelf;
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
