/*
 * Shows one level-select button: the host GameObject's name is parsed as the level number, which
 * indexes the saved scores in manage.me.lvl. Refresh fills in the score text and decides whether
 * the button is locked, and change renumbers the button and then refreshes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_info : MonoBehaviour {
    public GameObject obj;
    public GameObject cadena;
    public Text txt_score;
    public Text txt_level;
    public Button bouto;
    public GroupUi group;
    public int iam;
    public Transform[] mono;
    public Vector3 vv;
    // Use this for initialization
    void Start() {
        bouto = gameObject.GetComponent<Button>();
        Refresh();
    }

    public void change(int facteur)
    {
        // On a component, name is the GameObject's own name, so it must parse as an integer. For
        // example, "3" with facteur 2 becomes "6".
        name = (int.Parse(gameObject.name) * facteur).ToString();
        Refresh();
    }

    public void Refresh()
    {
        // A stored score of 0 means the level has no result, so the score text is blanked instead
        // of showing "0".
        if (manage.me.lvl[int.Parse(gameObject.name)] != 0)
        {
            txt_score.text = manage.me.lvl[int.Parse(gameObject.name)].ToString();
        }
        else
        {
            txt_score.text = string.Empty;
        }
      
        // Level 1 is always open. Any other level N unlocks only when lvl[N-1] is nonzero; for
        // example, button "3" is enabled when lvl[2] holds a score, and otherwise it shows the
        // padlock object cadena.
        if (int.Parse(gameObject.name) != 1)
        {
            if (manage.me.lvl[int.Parse(gameObject.name) - 1] != 0)
            {
                bouto.enabled = true;
                cadena.SetActive(false);
                txt_level.text = "Lvl" + name;
            }
            else
            {
                               bouto.enabled = false;
                cadena.SetActive(true);
                txt_level.text = string.Empty ;
            }
        }
        else
        {
            bouto.enabled = true;
            cadena.SetActive(false);
            txt_level.text = string.Empty  + name;
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
