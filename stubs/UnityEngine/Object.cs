/*
 * A plain stand-in for the Unity engine's objects (Unity can't run here): game objects with a
 * transform and components, prefabs kept out of the scene, Instantiate and Destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Object does not overload == here, so a destroyed object still compares unequal to null,
    /// unlike Unity, where it equals null.
    /// </summary>
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        // Clones the object with its children and components, then points the clone's references
        // to the original's own objects and components at their clones.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clones = new Dictionary<object, object>();
            GameObject clone = Copy(original, clones);
            foreach (object copy in clones.Values)
                if (copy is Component part) Remap(part, clones);
            clone.name = original.name + "(Clone)";
            clone.transform.parentTransform = null;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (GameObject o in clone.Tree()) Engine.objects.Add(o);
            Engine.Say("instantiated " + clone.name + " at " + position);
            return clone;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> clones)
        {
            var clone = (GameObject)original.MemberwiseClone();
            clones[original] = clone;
            clone.components = new List<Component>();
            foreach (Component part in original.components)
            {
                var copy = (Component)part.MemberwiseClone();
                if (copy is MonoBehaviour script) script.started = false;
                clones[part] = copy;
                clone.components.Add(copy);
            }
            clone.transform.children = new List<Transform>();
            foreach (Transform child in original.transform.children)
            {
                Transform copy = Copy(child.gameObject, clones).transform;
                copy.parentTransform = clone.transform;
                clone.transform.children.Add(copy);
            }
            return clone;
        }

        static void Remap(Component part, Dictionary<object, object> clones)
        {
            for (Type type = part.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(part), clone;
                    // Only fields holding an Object array get their own copy. Other arrays and
                    // lists stay shared between the original and the clone, whereas Unity copies
                    // them too.
                    if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] != null && clones.TryGetValue(copy[i], out clone)) copy[i] = (Object)clone;
                        field.SetValue(part, copy);
                    }
                    else if (value != null && clones.TryGetValue(value, out clone))
                        field.SetValue(part, clone);
                }
        }

        // The object and its children go at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(GameObject obj)
        {
            obj.keep = true;
        }

        // The scripts of type T on active objects, those kept from earlier scenes too.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject o in Engine.ActiveObjects())
                foreach (Component part in o.components)
                    if (part is T script) found.Add(script);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool active = true, keep, destroyed;

        // A new object is in the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value != active && Engine.objects.Contains(this)) Engine.Say((value ? "shown " : "hidden ") + name);
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake runs on adding a component here, unlike Unity, which calls Awake at once on
            // an active object.
            var part = new T();
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component part in components)
                if (part is T found) return found;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        // Calls the method, public or private, on every script of this object.
        public void SendMessage(string method, object value = null)
        {
            // A method that no script has is skipped silently. Unity's SendMessage logs an error
            // by default when nothing receives it.
            foreach (Component part in components.ToArray())
                if (part is MonoBehaviour script) Engine.Call(script, method, value);
        }

        // Takes the object and its children out of the scene, to be cloned by Instantiate.
        public GameObject Prefab()
        {
            foreach (GameObject o in Tree()) Engine.objects.Remove(o);
            return this;
        }

        internal List<GameObject> Tree()
        {
            var all = new List<GameObject> { this };
            foreach (Transform child in transform.children) all.AddRange(child.gameObject.Tree());
            return all;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Only the parent's position is added here; Unity also applies the parent's rotation
            // and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the routine to its first yield now; Engine.Frame goes on with it.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }
    }
}
