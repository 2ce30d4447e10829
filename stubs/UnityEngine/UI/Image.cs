// Stand-in for UnityEngine.UI.Image and RawImage (plain): remember the sprite or texture, and the fill.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        float m_FillAmount = 1f;

        // Kept between 0 and 1, as in Unity.
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }
}
