// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts call. No renderer.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones a GameObject with its children and components (field copies), unparented.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return ((GameObject)original).cloneTree(null);
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is taken here; a component makes the cast throw, while Unity's
            // Destroy removes just that component.
            cHost.m_destroyQueue.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).m_isKeptOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_isActive = true;
        internal bool m_isKeptOnLoad;
        public Transform transform;

        /// <summary>
        /// A new object is a root object of the open scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            m_components.Add(transform);
            cHost.m_roots.Add(this);
        }

        public bool activeSelf
        {
            get { return m_isActive; }
        }

        public bool activeInHierarchy
        {
            get { return m_isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool isInScene
        {
            get
            {
                Transform root = transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                return cHost.m_roots.Contains(root.gameObject);
            }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, while Unity also runs OnEnable on scripts that become
            // active.
            m_isActive = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            attach(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in m_components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the named method, public or not, on each MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!send(methodName, value))
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal bool send(string methodName, object value)
        {
            bool isReceived = false;
            foreach (Component c in m_components.ToArray())
            {
                if (c is MonoBehaviour behaviour && behaviour.call(methodName, value))
                {
                    isReceived = true;
                }
            }
            return isReceived;
        }

        void attach(Component component)
        {
            component.gameObject = this;
            m_components.Add(component);
            if (component is Collider2D collider)
            {
                Collider2D.m_all.Add(collider);
            }
            if (component is MonoBehaviour behaviour && activeInHierarchy && isInScene)
            {
                behaviour.awake();
            }
        }

        internal GameObject cloneTree(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            if (parent != null)
            {
                copy.transform.parent = parent;
            }
            copy.transform.localPosition = transform.localPosition;
            copy.transform.m_localAngle = transform.m_localAngle;
            copy.transform.localScale = transform.localScale;
            copy.m_isActive = m_isActive;
            foreach (Component c in m_components)
            {
                if (!(c is Transform))
                {
                    // A field copy: references to objects inside the original still point at them,
                    // while Unity's Instantiate points them at the clones.
                    copy.attach(c.copy());
                }
            }
            foreach (Transform child in transform.m_children)
            {
                child.gameObject.cloneTree(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Awake runs once the component is on an active object of the scene, Start before its first
    /// Update, and Update once a frame while it is active and enabled.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(Type, string), MethodInfo> m_methods = new Dictionary<(Type, string), MethodInfo>();
        bool m_isAwake;
        bool m_isStarted;

        internal override Component copy()
        {
            MonoBehaviour c = (MonoBehaviour)base.copy();
            c.m_isAwake = false;
            c.m_isStarted = false;
            return c;
        }

        internal void awake()
        {
            if (!m_isAwake)
            {
                m_isAwake = true;
                call("Awake", null);
            }
        }

        internal void tick(bool isUpdate)
        {
            awake();
            if (!enabled)
            {
                return;
            }
            if (!m_isStarted)
            {
                m_isStarted = true;
                call("Start", null);
            }
            if (isUpdate)
            {
                call("Update", null);
            }
        }

        /// <summary>
        /// A method with no parameter ignores the value.
        /// </summary>
        internal bool call(string methodName, object value)
        {
            MethodInfo method;
            if (!m_methods.TryGetValue((GetType(), methodName), out method))
            {
                method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_methods[(GetType(), methodName)] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }

    /// <summary>
    /// A child's position follows its parent's position and z rotation.
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> m_children = new List<Transform>();
        internal float m_localAngle;
        Transform m_parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Setting the parent keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Vector3 pos = position;
                float angle = eulerAngles.z;
                if (m_parent == null)
                {
                    cHost.m_roots.Remove(gameObject);
                }
                else
                {
                    m_parent.m_children.Remove(this);
                }
                m_parent = value;
                if (value == null)
                {
                    cHost.m_roots.Add(gameObject);
                }
                else
                {
                    value.m_children.Add(this);
                }
                position = pos;
                eulerAngles = new Vector3(0, 0, angle);
            }
        }

        public Vector3 position
        {
            // The parent's scale does not enter a child's position here, unlike Unity.
            get { return m_parent == null ? localPosition : m_parent.position + rotate(localPosition, m_parent.eulerAngles.z); }
            set { localPosition = m_parent == null ? value : rotate(value - m_parent.position, -m_parent.eulerAngles.z); }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, m_localAngle + (m_parent == null ? 0 : m_parent.eulerAngles.z)); }
            set { m_localAngle = value.z - (m_parent == null ? 0 : m_parent.eulerAngles.z); }
        }

        /// <summary>
        /// The child at this path of names ("a/b"), or null.
        /// </summary>
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
            {
                found = found.m_children.Find(c => c.gameObject.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        internal Vector3 toWorld(Vector3 local)
        {
            return position + rotate(local, eulerAngles.z);
        }

        static Vector3 rotate(Vector3 p, float degrees)
        {
            float a = degrees * Mathf.Deg2Rad;
            return new Vector3(p.x * Mathf.Cos(a) - p.y * Mathf.Sin(a), p.x * Mathf.Sin(a) + p.y * Mathf.Cos(a), p.z);
        }
    }
}
