/*
 * Runs one recipe button. It shows stock against the requirement for the four sweet slots, read
 * from manage.me.fake_need, and enables the button only when every non-zero requirement is met
 * with stock to spare. A click removes the required sweets, adds (iam + 1) × 100 to both money and
 * score, plays a sound, and has craftman refresh every recipe. `ineed` is indexed by sweet number,
 * the same way as fake_need.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class craft : MonoBehaviour {

    public int iam;

    public Image gateau;
    public Image bonbon1;
    public Image bonbon2;
    public Image bonbon3;
    public Image bonbon4;

    public Text txt1;
    public Text txt2;
    public Text txt3;
    public Text txt4;

    public Button bt;
    public int need1;
    public int need2;
    public int need3;
    public int need4;

    /// <summary>
    /// Holds the amount needed per sweet number, with 0 for sweets the recipe does not use.
    /// </summary>
    public int[] ineed;



    public void Refresh()
    {
        bool can_go = true;

        txt1.text = manage.me.fake_need[need1].ToString() + "/" + ineed[need1].ToString();
        txt2.text = manage.me.fake_need[need2].ToString() + "/" + ineed[need2].ToString();
        txt3.text = manage.me.fake_need[need3].ToString() + "/" + ineed[need3].ToString();
        txt4.text = manage.me.fake_need[need4].ToString() + "/" + ineed[need4].ToString();


        for (int i = 0; i < ineed.Length; i++)
        {
            if(ineed[i] != 0)
            {
                // The comparison needs stock strictly above the requirement. Example: needing 3
                // with 3 in stock keeps the button disabled.
                if( manage.me.fake_need[i] <= ineed[i])
                {
                    can_go = false;
                }
            }
         
        }

        bt.interactable  = can_go;

    }


    void Start () {

        bt.onClick.AddListener(() => { Click(); });
        Refresh();
    }

    public void Click()
    {
        Debug.Log(iam);

        for (int i = 0; i < ineed.Length; i++)
        {
            // Takes each required amount out of the stock; sweets this recipe does not use keep theirs.
            manage.me.fake_need[i] -= ineed[i];
        }
        // Example: the recipe with iam 2 pays 300.
        manage.me.money = manage.me.money + (iam + 1) * 100;
        easy.me.score = easy.me.score + (iam + 1) * 100;

        Sonman.me.play_sound(Sonnore.action);

        // Refreshes every recipe so the other buttons reflect the reduced stock.
        FindObjectOfType<craftman>().refresh();

    }



	void Update () {
	
	}
}
