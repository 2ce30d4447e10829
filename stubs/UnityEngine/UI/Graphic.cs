// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic (plain): the base of the drawn UI parts, with a color.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Every Graphic has a CanvasRenderer, as in Unity.
    [RequireComponent(typeof(CanvasRenderer))]
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic
    {
    }
}
