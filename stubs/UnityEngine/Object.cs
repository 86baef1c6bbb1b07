// Stand-in for the Unity engine: objects, components and scripts, as the scripts of src/ use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // false for null or destroyed, as in Unity
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// A component passed here queues its whole game object for destruction, whereas Unity's
        /// Destroy on a component removes only that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.toDestroy.Add(obj as GameObject ?? ((Component)obj).gameObject);
        }

        // a scene object with copies of the original's components and their field values; awake at once
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)", false);
            copy.tag = original.tag;
            // The first component is the transform that the constructor made, so it is skipped.
            // The rest are shallow copies whose fields still point at the original's objects, and
            // nothing parented under the original is copied, where Unity clones children and
            // repoints such references to the clones.
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                {
                    script.awoken = script.started = false;
                }
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.AwakeActive();
            return copy;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component
        {
            return Engine.objects.Where(o => !o.destroyed && (includeInactive || o.activeInHierarchy))
                .SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool asset;
        private bool active = true;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = AddComponent<Transform>();
            if (!asset)
            {
                Engine.objects.Add(this);
            }
        }

        // a prefab: an asset that runs no script until it is instantiated
        public static GameObject Asset(string name)
        {
            return new GameObject(name, true);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Engine.AwakeActive();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (!asset)
            {
                Engine.AwakeActive();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && !o.destroyed && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public new string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // runs the named method after time seconds, then every repeatRate seconds of game time
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Time.time + time, repeat = repeatRate });
        }

        internal void Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return;
            }
            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Transform _parent;

        // setting the parent keeps the world position and rotation
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                _parent = value;
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // The parent's rotation and scale are ignored: the world position is only the parent's
            // position plus the local one, while Unity applies both.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : Quaternion.Euler(_parent.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = _parent == null ? value : Quaternion.Euler(value.eulerAngles - _parent.rotation.eulerAngles); }
        }

        public void LookAt(Transform target)
        {
            if (!target)
            {
                return;
            }
            Vector3 d = target.position - position;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler(new Vector3(pitch, MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI));
        }

        // about Vector3.up only
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Quaternion.Euler(new Vector3(0, angle, 0)).Rotate(position - point);
            rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(0, angle, 0));
        }
    }
}
