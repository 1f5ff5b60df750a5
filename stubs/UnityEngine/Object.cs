// Stand-in for Unity (not the engine): the object model the game's scripts call, GameObject, Component,
// MonoBehaviour and Transform, driven by the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Engine.time + t));
        public static void DestroyObject(Object obj) => Destroy(obj);
        /// <summary>
        /// Casts the target to GameObject, so passing a Component throws InvalidCastException here,
        /// whereas Unity accepts a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Engine.Clone(original, null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeSelf) Engine.Activate(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelfValue = true, keep;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            if (was && !activeInHierarchy) Engine.routines.RemoveAll(r => r.steps != null && !r.owner.gameObject.activeInHierarchy);
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!Engine.loading && activeInHierarchy && Engine.objects.Contains(this)) Engine.Wake(component);
            return component;
        }

        /// <summary>
        /// Matches the whole name only, whereas Unity's GameObject.Find also takes a
        /// slash-separated path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined just gives null here, unlike Unity, which throws for a tag
        /// missing from its tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component CloneTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's
        /// Behaviour.enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Send(this, methodName));
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(new Engine.Routine { owner = this, steps = routine });
        public void Invoke(string methodName, float time) => Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, at = Engine.time + time });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, at = Engine.time + time, repeat = repeatRate });

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine { }

    public class Transform : Component
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition;
            set => localPosition = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        /// <summary>Setting it keeps the world position and rotation, as Unity does.</summary>
        public Transform parent
        {
            get => parentValue;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentValue?.children.Remove(this);
                parentValue = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void DetachChildren() => children.ToList().ForEach(c => c.parent = null);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }
}
