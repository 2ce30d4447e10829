// Stand-in for UnityEngine.Canvas, CanvasGroup and CanvasRenderer (plain): sorting order, group alpha and raycast flags, renderer alpha.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;

        public static void ForceUpdateCanvases() { }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class CanvasRenderer : Component
    {
        float m_Alpha = 1f;

        public void SetAlpha(float alpha) { m_Alpha = alpha; }
        public float GetAlpha() { return m_Alpha; }
    }
}
