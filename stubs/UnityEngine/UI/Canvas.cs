// Stand-in for UnityEngine.Canvas, CanvasGroup and CanvasRenderer (plain): sorting order, group raycast flag.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;

        public static void ForceUpdateCanvases() { }
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    public class CanvasRenderer : Component
    {
        public void SetAlpha(float alpha) { }
    }
}
