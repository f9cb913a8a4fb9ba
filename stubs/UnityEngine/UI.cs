// Stand-in for the Unity engine: the UI texts and images.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color = new Color(50f / 255f, 50f / 255f, 50f / 255f);
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
