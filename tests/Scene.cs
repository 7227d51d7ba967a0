using System;
using System.IO;
using System.Reflection;
using SimpleLocalization;
using UnityEngine;
using Xunit;

// Console.Error is swapped to read the log, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Does what the engine does to a scene's scripts.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Adds a label to an inactive GameObject, fills its serialized fields as a scene does,
        /// then activates the GameObject, which runs Awake.
        /// </summary>
        public static SlText LoadLabel(bool enabled, params object[] fieldsAndValues)
        {
            GameObject gameObject = new GameObject("Label");
            gameObject.SetActive(false);
            SlText label = gameObject.AddComponent<SlText>();
            label.enabled = enabled;
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
            {
                FieldInfo field = null;
                for (Type type = typeof(SlText); field == null; type = type.BaseType)
                {
                    field = type.GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.NonPublic);
                }
                field.SetValue(label, fieldsAndValues[i + 1]);
            }
            gameObject.SetActive(true);
            return label;
        }

        /// <summary>
        /// Runs the action and returns what it logged.
        /// </summary>
        public static string Log(Action action)
        {
            TextWriter error = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(error);
            }
            return log.ToString();
        }
    }
}
