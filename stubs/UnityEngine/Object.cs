// Stand-in for the Unity engine (UnityEngine): its objects, components and transforms, only as far
// as the game's scripts and the console host call them. It is not the engine: no renderer, no editor.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object target)
        {
            return target != null && !target.destroyed;
        }

        /// <summary>
        /// Clones the object with its components and children; the clone is active.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Component component = original as Component;
            GameObject copy = (component ? component.gameObject : (GameObject)original).Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The clone is always made active here, unlike Unity, where an instance keeps the
            // active state of its original.
            copy.SetActive(true);
            return component ? copy.components.First(c => c.GetType() == original.GetType()) : (Object)copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Component component = target as Component;
            (component ? component.gameObject : (GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; }
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool active
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.active); }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            bool was = active;
            activeSelf = value;
            if (was != active && !Engine.loading)
            {
                Engine.Toggle(this, value);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (active && !Engine.loading)
            {
                Engine.Wake(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            // A name that no script has is dropped without a message here, unlike Unity, whose
            // SendMessage logs an error when nothing receives it.
            Send(methodName);
        }

        /// <summary>
        /// Calls the method on every script of this object, private ones included, picking the
        /// overload by argument count. Returns whether any script has it.
        /// </summary>
        internal bool Send(string methodName, params object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                found |= Engine.Call(script, methodName, args);
            }
            return found;
        }

        /// <summary>
        /// Finds an active object by name, or by a path from a root object such as "GUI/UI_Scoring".
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            if (path.Length == 1)
            {
                return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
            }
            foreach (GameObject root in Engine.objects.Where(o => o.active && o.transform.parent == null && o.name == path[0]))
            {
                Transform found = root.transform;
                for (int i = 1; i < path.Length && found != null; i++)
                {
                    found = found.FindChild(path[i]);
                }
                if (found != null && found.gameObject.active)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : "")) { tag = tag };
            copy.activeSelf = parent == null ? false : activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in components.Skip(1))
            {
                copy.components.Add(component.Copy(copy));
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awake = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Setting the parent keeps the local position, so a child is placed after it is attached.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            // The child keeps its local values here, unlike Unity, where assigning parent keeps
            // the world position and rotation and recomputes the local ones.
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }

        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        public Transform FindChild(string name)
        {
            // Only a direct child with exactly this name is found here, while Unity's FindChild
            // also takes a slash-separated path.
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }
}
