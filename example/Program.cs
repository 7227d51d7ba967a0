// The start: plays the Unity engine's part for the game's scripts. It loads a title label as a
// scene would, switches through the languages, then runs BradeVo's download as a coroutine.
using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using SimpleLocalization;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    public class Program
    {
        /// <summary>
        /// Usage: Example APPNAME [test]
        /// </summary>
        public static void Main(string[] args)
        {
            // A scene fills the serialized fields before Awake.
            GameObject title = new GameObject("Title");
            title.SetActive(false);
            SlText label = title.AddComponent<SlText>();
            typeof(SlItem).GetField("_key", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(label, "GAMETITLE");
            typeof(SlItem).GetField("_autoSetKeyValue", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(label, true);
            title.SetActive(true);
            Console.WriteLine(Localization.CurrentLanguage.Id + ": " + label.GetComponent<Text>().text);
            for (int i = 0; i < Localization.GetLanguages().Count; i++)
            {
                Localization.ChangeLanguage();
                Console.WriteLine(Localization.CurrentLanguage.Id + ": " + label.GetComponent<Text>().text);
            }
            Object.Destroy(label);

            BradeVo.Init(args[0], args.Length > 1 && args[1] == "test");
            // Unity steps a coroutine once a frame and waits while a yielded WWW is not done.
            IEnumerator coroutine = BradeVo.LoadCoroutine(OnLoad);
            while (coroutine.MoveNext())
            {
                WWW www = coroutine.Current as WWW;
                while (www != null && !www.isDone)
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Shows each notice as the game does, and counts the showing.
        /// </summary>
        private static void OnLoad()
        {
            foreach (BradeVo.GalsaNor notice in BradeVo.Notifications)
            {
                Console.WriteLine("Notice: " + notice["name"] + ": " + notice["text"]);
                notice.SetShown();
            }
        }
    }
}
