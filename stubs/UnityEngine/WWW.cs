// Stands in for the Unity engine: WWW downloads with HttpClient, whose http_proxy setting can point
// any URL at a server on this machine.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient _client = new HttpClient();

        private readonly Task<string> _download;

        /// <summary>
        /// Starts the GET at once.
        /// </summary>
        public WWW(string url)
        {
            _download = _client.GetStringAsync(url);
        }

        /// <summary>
        /// True when the answer or the failure has come.
        /// </summary>
        public bool isDone
        {
            get { return _download.IsCompleted; }
        }

        /// <summary>
        /// The failure's message; null before the answer or on success.
        /// </summary>
        public string error
        {
            get
            {
                if (!_download.IsCompleted || _download.Status == TaskStatus.RanToCompletion)
                {
                    return null;
                }
                return _download.IsFaulted ? _download.Exception.InnerException.Message : "The download was canceled.";
            }
        }

        /// <summary>
        /// The body; empty on a failure or before the answer.
        /// </summary>
        public string text
        {
            get { return _download.Status == TaskStatus.RanToCompletion ? _download.Result : string.Empty; }
        }
    }
}
