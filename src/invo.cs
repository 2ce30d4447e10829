using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class invo : MonoBehaviour
{
    public enum bigtype
    {
        food
    }
    public enum imake
    {
        shop,
        craft,
        dez,
        skill
    }

    public static invo me { get; private set; }

    public float money;
    public imake make;

    [Header("Zone")]
    public DropZone zone_hand;
    public DropZone craft2;
    public DropZone craft3;
    public DropZone result;
    public Item crafted;
    public Iwant iwant;

    [Header("Card")]
    public Sprite[] type;
    public Color[] color;
    public List<GameObject> all_food;
    public bool can_sell = true;
    public bool draw_cost;
    public bool draw_gem;
    // x is the right bound and y the left one of the visible cards.
    public Vector2 fake_occlusion = new Vector2(10000, -10000);
    public AudioSource son_sell;
    public Text txt_info;

    void Awake()
    {
        me = this;
    }

    public void Info2(string s)
    {
        if (txt_info != null)
        {
            txt_info.text = s;
        }
    }

    public void TryOpen()
    {
    }

    public void global_change()
    {
    }

    public void refresh()
    {
    }

    public void check_for_craft()
    {
    }

    public void craft_finish()
    {
    }

    public void dez_item(Item it)
    {
    }

    public void drop_this_loot(int iam)
    {
    }
}
