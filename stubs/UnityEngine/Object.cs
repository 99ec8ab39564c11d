// Stand-in for the Unity engine (no engine here): objects, components and the hierarchy that the
// scripts use. Only the members that src/, stubs/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) { return (object)a == b || Dead(a) && Dead(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject obj = target as GameObject ?? ((Component)target).gameObject;
            obj.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public IEnumerable<Component> Components { get { return components; } }

        public void SetActive(bool value) { active = value; }

        // The first object of that name, active or not: the host looks up inactive ones too.
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.type) == null) AddComponent(r.type);
            }
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        Vector3 euler;
        public Transform parent;
        // World position, stored as is: moving a parent does not move its children.
        public Vector3 position;

        public Vector3 localEulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Quaternion.Wrap(value.x), Quaternion.Wrap(value.y), Quaternion.Wrap(value.z)); }
        }

        /// <summary>
        /// Uses only this Transform's own angles, while Unity applies the parents' rotations too.
        /// </summary>
        public Vector3 TransformDirection(Vector3 v) { return Quaternion.Rotate(v, euler); }

        public void LookAt(Transform target)
        {
            // Sets the local angles even under a parent, where Unity turns the world rotation to
            // face the target.
            localEulerAngles = Quaternion.LookRotation(target.position - position).eulerAngles;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
}
