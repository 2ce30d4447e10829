using System.Collections.Generic;
using UnityEngine;

public class DropZone : MonoBehaviour
{
    public bool shop;
    public bool candrag = true;
    public invo.imake typ;
    public List<Item> igot = new List<Item>();
    public int count;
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
        count = igot.Count;
    }
}
