using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DropZone : MonoBehaviour, IDropHandler
{
    public bool shop;
    public bool candrag = true;
    public invo.imake typ;
    public List<Item> igot = new List<Item>();
    // What the zone holds now: a card destroyed this frame leaves it at the end of the frame.
    public int count { get { refresh(); return igot.Count; } }
    public int maxcount = 10;

    public void refresh()
    {
        // The cards are the Items placed directly under the zone.
        igot.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Item it = transform.GetChild(i).GetComponent<Item>();
            if (it != null)
            {
                igot.Add(it);
            }
        }
    }

    // A card let go over this zone comes back here at the end of its drag.
    public void OnDrop(PointerEventData eventData)
    {
        eventData.pointerDrag.GetComponent<Item>().parentToReturnTo = transform;
    }
}
