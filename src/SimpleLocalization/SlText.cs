using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;

namespace SimpleLocalization
{
    [RequireComponent(typeof(Text))]
    [AddComponentMenu("Simple Localization/Text")]
    public class SlText : SlItem
    {
        [SerializeField] private bool _useDifferentFonts;

        [SerializeField] private Font[] _fonts;

        /// <summary>
        /// Unknown languages and unknown keys both make the label show the raw key. With different
        /// fonts on, the label also takes the font at the language's position in GetLanguages().
        /// </summary>
        public override void SetValue(string languageId, string key)
        {
            GetComponent<Text>().text = Localization.GetValue(languageId, key);
            if (_useDifferentFonts)
            {
                GetComponent<Text>().font =
                        _fonts[Localization.GetLanguages().FindIndex(language => language.Id == languageId)];
            }
        }
    }
}
