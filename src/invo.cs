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
        txt_info.text = s;
    }

    // Opens the cards once they have started: every zone counts what it holds.
    public void TryOpen()
    {
        refresh();
    }

    // A card whose zone changed since it last looked checks the change (buy, sell, skill); then the zones count again.
    public void global_change()
    {
        foreach (Item it in FindObjectsOfType<Item>())
        {
            DropZone zone = it.GetComponentInParent<DropZone>();
            if (it.lastdrop != null && zone != it.lastdrop)
            {
                it.drop = zone;
                it.check_change();
            }
        }
        refresh();
    }

    public void refresh()
    {
        foreach (DropZone zone in FindObjectsOfType<DropZone>())
        {
            zone.refresh();
        }
    }

    // With both craft slots filled, the result zone offers the food the customer wants.
    public void check_for_craft()
    {
        craft2.refresh();
        craft3.refresh();
        if (craft2.igot.Count == 0 || craft3.igot.Count == 0)
        {
            return;
        }
        iwant = FindObjectOfType<Iwant>();
        crafted = Instantiate(all_food[iwant.need], result.transform).GetComponent<Item>();
        crafted.result_craft = true;
        result.refresh();
    }

    // A result card ended its drag: out of the result zone, it uses up both ingredients.
    public void craft_finish()
    {
        if (crafted != null && crafted.transform.parent != result.transform)
        {
            Destroy(craft2.igot[0].gameObject);
            Destroy(craft3.igot[0].gameObject);
            crafted = null;
        }
        global_change();
    }

    public void dez_item(Item it)
    {
        Destroy(it.gameObject);
        refresh();
    }

    public void drop_this_loot(int iam)
    {
        Instantiate(all_food[iam], zone_hand.transform);
        refresh();
    }
}
