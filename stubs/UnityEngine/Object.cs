// Stands in for the Unity engine: Object, and the private messages (Awake, OnDestroy) that the
// engine sends to a script.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Destroys a component at once: its OnDestroy runs and its GameObject no longer holds it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Component component = (Component)obj;
            component.gameObject.RemoveComponent(component);
            SendMessage(component, "OnDestroy");
        }

        /// <summary>
        /// Calls the method of that name, private or not, declared by the target's class or the
        /// nearest base class that has one; a target without it is left alone.
        /// </summary>
        internal static void SendMessage(object target, string methodName)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(target, null);
                    return;
                }
            }
        }
    }
}
