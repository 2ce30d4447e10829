/*
 * Drives one shop entry for unit iam: refresh computes the price of buying or levelling it in fire
 * (type 0) or gems (type 1) from the purchase counts in evo.me, and shows the price and the count.
 * buy and buy_lvl spend the current price, raise the count and refresh, while LateUpdate enables
 * the button only when the balance covers the price.
 */
using UnityEngine.UI;
using UnityEngine;

public class Txtevo : MonoBehaviour
{

    public Text txt;

    public string str;
    public float cost;
    public int type;
    public Button bb;
    public int iam;

    public bool lvl;
    public Text txt_lvl;
    public bool oeuf;
    public bool dino;

    public manage Gm;


    public float base_cost = 100;


    public bool Perso;
    public bool Cars;
    public bool Weapon;


    void OnEnable()
    {
        Gm = Resources.Load("GameManger") as manage;

        if (evo.me != null)
        {
            refresh();
        }
    }


    void Start()
    {

        // Start runs after OnEnable, so the first refresh writes to the inspector-assigned txt
        // before these lookups replace it.
        txt = GetComponentInChildren<Text>();
        bb = GetComponentInChildren<Button>();
    }

    public void refresh()
    {
        Debug.Log("refresh");

        if (!lvl)
        {
            // The fire price grows by 30% of base per count: base 100 after 3 buys gives 100 + 3 ×
            // 30 = 190.
            if (type == 0) { cost = base_cost + (evo.me.cost_buy[iam] * (base_cost * 0.3f)); }
            else if (type == 1)
            {

                cost = evo.me.cost_buy[iam];
            }
        }
        else
        {
            if (type == 0) { cost = base_cost + (evo.me.cost_lvl[iam] * (base_cost * 0.3f)); }
            else if (type == 1) { cost = evo.me.cost_lvl[iam]; }
        }

        if (!lvl)
        {
            if (txt_lvl != null) { txt_lvl.text = "lvl:" + evo.me.cost_buy[iam].ToString(); }
        }
        else
        {
            if (txt_lvl != null) { txt_lvl.text = "lvl:" + evo.me.cost_lvl[iam].ToString(); }
        }

        if (txt != null)
        {
            txt.text = ((int)cost).ToString();
        }
    }


    public void buy()
    {
        if (type == 0)
        {
            // There is no balance check here; affordability shows only through the button state.
            evo.me.fire -= (int)cost;
            evo.me.cost_buy[iam]++;

        }
        else if (type == 1)
        {
            evo.me.gem -= (int)cost;
            evo.me.cost_buy[iam]++;

        }
        refresh();
    }
    public void buy_lvl()
    {
        if (type == 0)
        {

            evo.me.fire -= (int)cost;
            evo.me.cost_lvl[iam]++;
        }
        else if (type == 1)
        {
            evo.me.gem -= (int)cost;
            evo.me.cost_lvl[iam]++;
        }

        refresh();
    }
    void LateUpdate()
    {
        if (type == 0)
        {
            if (evo.me.fire >= cost) { bb.interactable = true; } else { bb.interactable = false; }
        }
        else
        if (type == 1)
        {
            if (evo.me.gem >= cost) { bb.interactable = true; } else { bb.interactable = false; }
        }

        txt.text = ((int)cost).ToString();


        // The egg limit decides the final state: under 50 eggs the button is enabled even if the
        // price check disabled it.
        if (oeuf)
        {
            if (evo.me.count_oeuf >= 50)
            {
                bb.interactable = false;

            }
            else
            {
                bb.interactable = true;
            }
        }
    }
}
