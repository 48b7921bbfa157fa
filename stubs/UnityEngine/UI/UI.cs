// Stand-in for Unity's UI components (Text and Image): state only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1;
        public Sprite sprite;
    }
}
