// Stands in for the Unity engine: a GameObject holds components and wakes them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        /// <summary>
        /// Components added while the GameObject was inactive: their Awake waits for SetActive(true).
        /// </summary>
        private readonly List<Component> _asleep = new List<Component>();

        private bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public string name { get; set; }

        /// <summary>
        /// Activating only sends Awake to the components added while inactive; unlike Unity, which
        /// also sends OnEnable on activation and OnDisable on deactivation, this stub sends
        /// neither.
        /// </summary>
        public void SetActive(bool value)
        {
            _active = value;
            if (!_active)
            {
                return;
            }
            List<Component> waking = new List<Component>(_asleep);
            _asleep.Clear();
            foreach (Component component in waking)
            {
                SendMessage(component, "Awake");
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        internal void RemoveComponent(Component component)
        {
            _components.Remove(component);
            _asleep.Remove(component);
        }

        private Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!_components.Exists(component => require.RequiredComponent.IsInstanceOfType(component)))
                {
                    AddComponent(require.RequiredComponent);
                }
            }
            Component added = (Component)Activator.CreateInstance(type);
            added.gameObject = this;
            _components.Add(added);
            if (_active)
            {
                SendMessage(added, "Awake");
            }
            else
            {
                _asleep.Add(added);
            }
            return added;
        }
    }
}
