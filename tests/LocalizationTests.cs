/*
 * Tests the static Localization and the SlText labels that follow it. Labels come from
 * Scene.LoadLabel, which fills their private fields by reflection before Awake, and each is kept
 * in _labels. xUnit makes an instance per test and disposes it afterwards, so Dispose destroys
 * that test's labels and switches back to English, and each test may expect English to be current
 * when it starts. Languages a test adds are not removed.
 */
using System;
using System.Collections.Generic;
using SimpleLocalization;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>
    /// Localization is static: these tests share one collection, and each ends with English
    /// current and its labels destroyed.
    /// </summary>
    [Collection("Localization")]
    public class LocalizationTests : IDisposable
    {
        private readonly List<SlText> _labels = new List<SlText>();

        public void Dispose()
        {
            foreach (SlText label in _labels)
            {
                // Destroyed labels are no longer rewritten, so later tests' language changes leave
                // these alone.
                Object.Destroy(label);
            }
            Localization.ChangeLanguage("en");
        }

        private SlText Label(string key, bool enabled = true, bool autoSet = true, params object[] more)
        {
            // more appends further name, value pairs, such as "_useDifferentFonts", true.
            List<object> fields = new List<object> { "_key", key, "_autoSetKeyValue", autoSet };
            fields.AddRange(more);
            SlText label = Scene.LoadLabel(enabled, fields.ToArray());
            _labels.Add(label);
            return label;
        }

        private static string Text(SlText label)
        {
            // The Text component starts with null text, so null means the label never wrote to it.
            return label.GetComponent<Text>().text;
        }

        [Fact]
        public void GetValue_SwitchesWithTheLanguage()
        {
            Assert.Equal("Play", Localization.GetValue("Play"));
            Localization.ChangeLanguage("ru");
            Assert.Equal("Играть", Localization.GetValue("Play"));
        }

        [Fact]
        public void GetValue_ByLanguage_UnknownKeyOrLanguageGivesTheKeyAndWarns()
        {
            // Reading one language by id does not change the current one, which stays English for
            // the next lines.
            Assert.Equal("Играть", Localization.GetValue("ru", "Play"));
            string log = Scene.Log(() => Assert.Equal("NoSuchKey", Localization.GetValue("NoSuchKey")));
            Assert.Contains("doesn't contain key NoSuchKey", log);
            log = Scene.Log(() => Assert.Equal("Play", Localization.GetValue("xx", "Play")));
            Assert.Contains("xx is not exist", log);
            // The counted overload falls back to the key in the same way.
            log = Scene.Log(() => Assert.Equal("NTimes", Localization.GetValue("xx", "NTimes", 2)));
            Assert.Contains("xx is not exist", log);
        }

        [Theory]
        [InlineData(1, "one")]
        [InlineData(21, "one")]
        [InlineData(101, "one")]
        [InlineData(-1, "one")]
        [InlineData(2, "few")]
        [InlineData(4, "few")]
        [InlineData(22, "few")]
        [InlineData(-3, "few")]
        [InlineData(0, "many")]
        [InlineData(5, "many")]
        [InlineData(11, "many")]
        [InlineData(20, "many")]
        [InlineData(111, "many")]
        [InlineData(-12, "many")]
        public void PluralForms_FollowTheRussianBands(int number, string form)
        {
            // A language made here stays outside Localization; its values list the forms many,
            // one, few in that order. Worked cases: 21 and 101 end in 1 but not 11, giving one; 11
            // and 111 end in 11, giving many; 4 and 22 give few; negatives go like their absolute
            // values.
            SlLanguage language = new SlLanguage("plural");
            language.SetValue("N", "many,one,few");
            language.SetValue("NoFew", "many,one");
            language.SetValue("Single", "only");
            Assert.Equal(form, language.GetValue("N", number));
            // A value with only two forms gives its many form where few would be chosen.
            Assert.Equal(form == "few" ? "many" : form, language.GetValue("NoFew", number));
            // A single form is given for every number.
            Assert.Equal("only", language.GetValue("Single", number));
        }

        [Fact]
        public void PluralForms_InTheCurrentLanguage()
        {
            Assert.Equal("seconds", Localization.GetValue("NSeconds", 3));
            Localization.ChangeLanguage("ru");
            Assert.Equal("секунды", Localization.GetValue("NSeconds", 3));
            // 3 takes the few form and 21 the one form.
            Assert.Equal("секунду", Localization.GetValue("NSeconds", 21));
        }

        [Fact]
        public void ChangeLanguage_CyclesThroughTheLanguages()
        {
            // From English one step reaches ru; the loop starts at 1 because that step is done, so
            // Count - 1 more steps wrap back to en, just one more when only en and ru exist.
            Localization.ChangeLanguage();
            Assert.Equal("ru", Localization.CurrentLanguage.Id);
            // Another test may have added a language after ru.
            for (int i = 1; i < Localization.GetLanguages().Count; i++)
            {
                Localization.ChangeLanguage();
            }
            Assert.Equal("en", Localization.CurrentLanguage.Id);
        }

        [Fact]
        public void ChangeLanguage_RewritesLabelsThenRaisesLanguageChanged_NoOpsDoNeither()
        {
            SlText label = Label("Play");
            List<string> seen = new List<string>();
            // The handler records the label's text when the event fires, so "ru:Играть" shows
            // labels are rewritten before LanguageChanged is raised.
            Action<SlLanguage> handler = language => seen.Add(language.Id + ":" + Text(label));
            Localization.LanguageChanged += handler;
            try
            {
                Localization.ChangeLanguage("ru");
                // The overwritten text shows that choosing the current language again, or an
                // unknown one, neither rewrites labels nor raises the event.
                label.GetComponent<Text>().text = "changed";
                Localization.ChangeLanguage("ru");
                Localization.ChangeLanguage("xx");
            }
            finally
            {
                Localization.LanguageChanged -= handler;
            }
            Assert.Equal(new[] { "ru:Играть" }, seen);
            Assert.Equal("changed", Text(label));
            Assert.Equal("ru", Localization.CurrentLanguage.Id);
        }

        [Fact]
        public void Languages_InitOnceAddOnceCopiesAndACustomLanguage()
        {
            // Localization is already inited by now, so this second Init is ignored: the base
            // stays en and fr is not added.
            Localization.Init(new SlLanguage("fr"));
            Assert.Equal("en", Localization.BaseLanguage.Id);
            Assert.False(Localization.IsLanguageExist("fr"));

            SlLanguage otherRu = new SlLanguage("ru");
            otherRu.SetValue("Play", "other");
            // A second ru does not replace the one already loaded.
            Localization.AddLanguage(otherRu);
            Assert.Equal("Играть", Localization.GetValue("ru", "Play"));

            // GetLanguages hands out a copy, since clearing it leaves en and ru in place.
            Localization.GetLanguages().Clear();
            Assert.True(Localization.IsLanguageExist("en"));
            Assert.Equal("en", Localization.GetLanguages()[0].Id);
            Assert.Equal("ru", Localization.GetLanguages()[1].Id);

            SlLanguage custom = new SlLanguage("eo", "Esperanto");
            custom.SetValue("Play", "Ludi");
            custom.SetValue("Play", "Ludu");
            custom.SetValue("Gone", "x");
            custom.RemoveKey("Gone");
            // The second SetValue overwrites the first, and RemoveKey takes Gone out.
            Assert.Equal(new[] { "Play" }, custom.GetKeys());
            Localization.AddLanguage(custom);
            // eo stays added after this test, which is why the cycle test loops over the count.
            SlText label = Label("Play");
            Localization.ChangeLanguage("eo");
            Assert.Equal("Ludu", Text(label));
        }

        [Fact]
        public void Label_ShowsItsTextOnAwakeOnlyWhenEnabledAndAutoSet()
        {
            Assert.Equal("Play", Text(Label("Play")));
            // Awake writes the text only when the label is both enabled and auto-set.
            Assert.Null(Text(Label("Play", enabled: false)));
            Assert.Null(Text(Label("Play", autoSet: false)));
        }

        [Fact]
        public void Label_DisabledIsRewrittenDestroyedIsNot()
        {
            SlText disabled = Label("Play", enabled: false);
            SlText destroyed = Label("Play");
            Object.Destroy(destroyed);
            Localization.ChangeLanguage("ru");
            // A disabled label is still rewritten on a change; a destroyed one keeps its old text.
            Assert.Equal("Играть", Text(disabled));
            Assert.Equal("Play", Text(destroyed));
        }

        [Fact]
        public void Label_TakesTheFontOfItsLanguageWhenDifferentFontsAreOn()
        {
            Font en = new Font();
            Font ru = new Font();
            // The fonts follow the language order, en first and ru second; without
            // _useDifferentFonts the label's font stays unset.
            SlText label = Label("Play", true, true, "_useDifferentFonts", true, "_fonts", new[] { en, ru });
            SlText plain = Label("Play", true, true, "_fonts", new[] { en, ru });
            Assert.Same(en, label.GetComponent<Text>().font);
            Localization.ChangeLanguage("ru");
            Assert.Same(ru, label.GetComponent<Text>().font);
            Assert.Null(plain.GetComponent<Text>().font);
        }
    }
}
