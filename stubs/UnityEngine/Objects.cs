// Stand-in for the Unity engine's scene objects: GameObjects, their components and the
// transform hierarchy, with only the members the game's scripts and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // `if (x)` is false for a missing object.
        public static implicit operator bool(Object o)
        {
            // Only a null reference gives false here; Unity's also gives false for a destroyed
            // object.
            return !ReferenceEquals(o, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            transform.name = name;
            components.Add(transform);
            PlayerLoop.scene.Add(this);
        }

        /// <summary>
        /// Adds the component and, as Unity does on an active object, runs its Awake and then its
        /// OnEnable at once; on an inactive one they wait for SetActive(true).
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if (activeSelf)
            {
                Enable(component);
            }
            return component;
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity, which calls OnDisable on the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
            {
                foreach (Component c in components.ToArray())
                {
                    Enable(c);
                }
            }
        }

        private static void Enable(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                PlayerLoop.Send(component, "Awake");
            }
            PlayerLoop.Send(component, "OnEnable");
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        private Transform parentTransform;
        private List<Transform> children = new List<Transform>();

        /// <summary>
        /// Setting the parent keeps the world position and rotation, as Unity's does.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            // World scale is not kept here, unlike Unity's parent setter, which also adjusts
            // localScale to keep it.
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, local);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = parentTransform == null ? world : parentTransform.InverseTransformPoint(world);
            Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform FindChild(string name)
        {
            // Only an exact direct-child name matches here; Unity's FindChild also takes a
            // slash-separated path.
            foreach (Transform child in children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<Invocation> invocations = new List<Invocation>();

        internal class Invocation
        {
            public string methodName;
            public float next;
            public float repeatRate;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Invocation { methodName = methodName, next = Time.time + time, repeatRate = repeatRate });
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// The first camera in the scene.
        /// </summary>
        public static Camera main
        {
            // Any camera counts here; Unity's Camera.main gives the first enabled camera tagged
            // MainCamera.
            get
            {
                foreach (GameObject go in PlayerLoop.scene)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        private Material instance;

        public Material material
        {
            get
            {
                if (instance == null)
                {
                    instance = new Material();
                }
                return instance;
            }
        }
    }
}
