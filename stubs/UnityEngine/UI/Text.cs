// Stand-in for UnityEngine.UI.Text (plain): remembers the text and how it was asked to look.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public bool supportRichText = true;
    }
}
