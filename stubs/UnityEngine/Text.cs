// Stands in for the Unity engine: the UI label that SlText writes to; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }

        public Font font { get; set; }
    }
}
