// Stand-in for Unity UI (UnityEngine.UI): Graphic, Text and Image keep what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        Color tint = Color.white;
        public Color color { get => tint; set => tint = value; }
    }

    public class Text : Graphic
    {
        string content = "";
        int size = 14;
        public string text { get => content; set => content = value; }
        public int fontSize { get => size; set => size = value; }
    }

    public class Image : Graphic
    {
        Sprite image;
        public Sprite sprite { get => image; set => image = value; }
    }
}
