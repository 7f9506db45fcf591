// Stand-in for the Unity engine: an object of the scene, with its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            activeSelf = true;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(go => go.activeSelf && go.name == name);
        }

        // as in Unity, the component's Awake runs at once
        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            // This stub runs Awake even on an inactive object, unlike Unity, which waits until the
            // object is active.
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        // the object and its active children, all the way down
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform.children.Where(t => t.gameObject.activeSelf))
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            // This stub only sets the flag and runs no OnEnable or OnDisable, unlike Unity.
            activeSelf = value;
        }
    }
}
