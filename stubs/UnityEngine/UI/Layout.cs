// Stand-in for UnityEngine.UI.LayoutElement, LayoutGroup, HorizontalLayoutGroup and UnityEngine.RectOffset (plain layout settings; no layout is computed).
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        /// <summary>
        /// Only left exists here; Unity's RectOffset also has right, top and bottom.
        /// </summary>
        public int left;
    }
}

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth = -1f;
        public float preferredHeight = -1f;
        public float flexibleWidth = -1f;
        public float flexibleHeight = -1f;
    }

    public class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();

        public virtual void CalculateLayoutInputHorizontal() { }
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
    }
}
