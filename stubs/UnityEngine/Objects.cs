// Stand-in for the Unity engine's objects: Object, GameObject and its components, in plain C#.
// Only what the game's scripts, the example and the tests call. Messages (Awake, OnEnable, OnDisable,
// Start, Update) and Invoke are sent by method name, as Unity does; EngineHost runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int lastInstanceID;
        private readonly int instanceID = ++lastInstanceID;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return instanceID;
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null);
        }

        public override string ToString()
        {
            return name;
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
        {
            return EngineHost.gameObjects.Where(go => includeInactive || go.activeSelf).Select(go => go.GetComponent<T>()).FirstOrDefault(found => found != null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeSelf; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool isAwake, hasStarted;

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add((this, methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.invokes.RemoveAll(call => call.owner == this && call.method == methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        // Objects here have no parent, so local and world position are the same.
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 eulerAngles { get; set; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Of the types, only RectTransform is read here: it makes the transform a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            EngineHost.gameObjects.Add(this);
        }

        /// <summary>
        /// The first active object with this name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineHost.gameObjects.FirstOrDefault(go => go.activeSelf && go.name == name);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// On an active object the new behaviour wakes and is enabled at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineHost.behaviours.Add(behaviour);
                if (activeSelf)
                {
                    Wake(behaviour);
                    EngineHost.Send(behaviour, "OnEnable");
                }
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Activating wakes every behaviour not yet awake, then enables each enabled one.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            MonoBehaviour[] behaviours = GetComponents<MonoBehaviour>();
            if (value)
            {
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    Wake(behaviour);
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled))
            {
                EngineHost.Send(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
        }

        private static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.isAwake)
            {
                behaviour.isAwake = true;
                EngineHost.Send(behaviour, "Awake");
            }
        }
    }
}
