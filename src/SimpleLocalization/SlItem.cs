/*
 * Base for components that show localized content: Awake registers the component with Localization
 * so it receives later language changes, and OnDestroy unregisters it, while subclasses apply the
 * text for a language id and key.
 */
using SimpleLocalization.Models;
using UnityEngine;

namespace SimpleLocalization
{
    [AddComponentMenu("")]
    public abstract class SlItem : MonoBehaviour
    {
        [SerializeField] private string _key;

        [SerializeField] private bool _autoSetKeyValue;

        private void Awake()
        {
            // Disabled items skip this first fill.
            if (enabled && _autoSetKeyValue)
            {
                SetValue(Localization.CurrentLanguage.Id, _key);
            }
            Localization.AddItem(this);
        }

        private void OnDestroy()
        {
            Localization.RemoveItem(this);
        }

        public string LocalizationKey
        {
            get
            {
                return _key;
            }
        }

        public abstract void SetValue(string languageId, string key);
    }
}
