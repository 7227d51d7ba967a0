/*
 * Downloads a text file of notices, splits it into brace-delimited blocks of quoted key and value
 * strings, and keeps the blocks meant for this app whose show counter in PlayerPrefs has not run
 * out. Init must set a non-empty app name before Load or LoadCoroutine will start a request. The
 * static request, parse flag and notice list are shared by all callers. Load starts a download,
 * and the Notifications getter parses the downloaded text on the first read after it completes.
 * Callers count shows through each GalsaNor, whose counter persists across downloads and sessions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class BradeVo
{
    /// <summary>
    /// Wraps one parsed notice. The remaining show count is kept in PlayerPrefs under "GalsaNor "
    /// plus the notice name.
    /// </summary>
    public class GalsaNor
    {
        private readonly Dictionary<string, string> _data;

        /// <summary>
        /// Stays null when the block has no "name"; then the counter methods do nothing and
        /// IsCompleted is false.
        /// </summary>
        private readonly string _key;

        public GalsaNor(Dictionary<string, string> data)
        {
            _data = data;
            if (String.IsNullOrEmpty(this["name"]))
            {
                return;
            }
            _key = typeof(GalsaNor).Name + " " + this["name"];
            // An existing counter is kept, so later downloads of the same notice do not reset it.
            if (PlayerPrefs.HasKey(_key))
            {
                return;
            }
            int shows = 0;
            // A missing, non-numeric or "0" value for shows gives one show, while "3" gives three.
            Int32.TryParse(this["shows"], out shows);
            if (shows == 0)
            {
                shows = 1;
            }
            PlayerPrefs.SetInt(_key, shows);
            PlayerPrefs.Save();
        }

        public string this[string key]
        {
            get { return _data.ContainsKey(key) ? _data[key] : null; }
        }

        public bool IsCompleted
        {
            get
            {
                if (String.IsNullOrEmpty(_key))
                {
                    return false;
                }
                return PlayerPrefs.GetInt(_key) <= 0;
            }
        }

        public void SetCompleted()
        {
            if (String.IsNullOrEmpty(_key))
            {
                return;
            }
            PlayerPrefs.SetInt(_key, 0);
            PlayerPrefs.Save();
        }

        public void SetShown()
        {
            if (String.IsNullOrEmpty(_key))
            {
                return;
            }
            // Decrements without a lower bound: for example 2 becomes 1, then 0, and at 0
            // IsCompleted turns true.
            PlayerPrefs.SetInt(_key, PlayerPrefs.GetInt(_key) - 1);
            PlayerPrefs.Save();
        }
    }

    private const string PUBLIC_LINK = "http://notifications.example/Notifications/Notifications.txt";
    private const string TEST_LINK = "http://notifications.example/Notifications/Notifications%20test.txt";

    private static bool _test;
    private static string _appName;
    private static WWW _www;
    /// <summary>
    /// Reset by each new download so the getter parses that download's response exactly once.
    /// </summary>
    private static bool _wasParsed;
    private static List<GalsaNor> _notifications = new List<GalsaNor>();

    /// <summary>
    /// Parses the response lazily, once per download, on the first read after it finishes. Until
    /// then this returns the previous list. If the download fails, the previous list is kept; if
    /// parsing fails, the exception is logged and the previous list is kept.
    /// </summary>
    public static List<GalsaNor> Notifications
    {
        get
        {
            if (_www == null || !_www.isDone)
            {
                return _notifications;
            }
            if (_wasParsed)
            {
                return _notifications;
            }
            // Set before the error check so a failed download is examined only once.
            _wasParsed = true;
            if (!String.IsNullOrEmpty(_www.error))
            {
                return _notifications;
            }
            try
            {
                _notifications = Parse(_www.text);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
            return _notifications;
        }
    }

    public static bool IsLoading
    {
        get
        {
            return _www != null && !_www.isDone;
        }
    }

    public static void Init(string appName, bool test = false)
    {
        _appName = appName;
        _test = test;
    }

    public static void Load()
    {
        if (String.IsNullOrEmpty(_appName))
        {
            Debug.LogWarning(typeof(BradeVo).Name + " is not inited!");
            return;
        }
        // A request that is already running is kept, and this call is ignored.
        if (IsLoading)
        {
            return;
        }
        _www = new WWW(_test ? TEST_LINK : PUBLIC_LINK);
        _wasParsed = false;
    }

    public static IEnumerator LoadCoroutine(Action onLoadAction = null)
    {
        if (String.IsNullOrEmpty(_appName))
        {
            Debug.LogWarning(typeof(BradeVo).Name + " is not inited!");
            yield break;
        }
        if (IsLoading)
        {
            yield break;
        }
        _www = new WWW(_test ? TEST_LINK : PUBLIC_LINK);
        _wasParsed = false;
        yield return _www;
        // Runs after the download ends, whether or not it failed; the response is parsed only when
        // Notifications is next read.
        if (onLoadAction != null)
        {
            onLoadAction();
        }
    }

    /// <summary>
    /// Each '{' up to the next '}' starts a new block, and the quoted strings inside it alternate
    /// between key and value; for example {"name":"a","shows":"2"} gives name=a and shows=2. A key
    /// repeated within one block makes Add throw, and the Notifications getter logs that exception
    /// and keeps the previous list.
    /// </summary>
    private static List<GalsaNor> Parse(string text)
    {
        List<Dictionary<string, string>> res = new List<Dictionary<string, string>>();
        int iDic = -1;
        for (int i = 0; i < text.Length; i++)
        {
            i = text.IndexOf("{", i, StringComparison.Ordinal);
            if (i < 0)
            {
                break;
            }
            int e = text.IndexOf("}", i + 1, StringComparison.Ordinal);
            if (e < 0)
            {
                break;
            }
            res.Add(new Dictionary<string, string>());
            iDic++;
            string key = string.Empty;
            for (int j = i; j < e; j++)
            {
                j = text.IndexOf("\"", j, StringComparison.Ordinal);
                if (j < 0 || j >= e)
                {
                    break;
                }
                int end = text.IndexOf("\"", j + 1, StringComparison.Ordinal);
                if (end < 0)
                {
                    break;
                }
                // An empty key string leaves the parser still expecting a key, so the next string
                // is also read as a key; a key with no value keeps an empty value.
                if (String.IsNullOrEmpty(key))
                {
                    key = text.Substring(j + 1, end - j - 1);
                    res[iDic].Add(key, string.Empty);
                    j = end + 1;
                }
                else
                {
                    res[iDic][key] = text.Substring(j + 1, end - j - 1);
                    key = string.Empty;
                    j = end + 1;
                }
            }
        }
        List<GalsaNor> result = new List<GalsaNor>();
        for (int i = 0; i < res.Count; i++)
        {
            // With _appName "A", a block with no appName or an empty one passes, "A" passes, "-A"
            // is skipped, "-B" passes and "B" is skipped.
            if (res[i].ContainsKey("appName") && !String.IsNullOrEmpty(res[i]["appName"]))
            {
                if (res[i]["appName"][0] == '-' && res[i]["appName"].Substring(1) == _appName)
                {
                    continue;
                }
                if (res[i]["appName"][0] != '-' && res[i]["appName"] != _appName)
                {
                    continue;
                }
            }
            // Building the wrapper writes the counter the first time a notice is seen, so the
            // completed check below always reads a stored value.
            GalsaNor galsaNor = new GalsaNor(res[i]);
            if (galsaNor.IsCompleted)
            {
                continue;
            }
            result.Add(galsaNor);
        }
        return result;
    }
}
