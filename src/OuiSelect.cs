/*
 * Drives an upgrade panel for whichever object easy.me.obj_select names. Each frame it shows that
 * object's batiement level, and when the selection changes it rebinds bt_level to buy the next
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class OuiSelect : MonoBehaviour
{
    public Button bt_level;
    public Button bt_boost;
    public Text txt_level;
    public Text txt_boost;
    public GameObject obj_select;
    void Start()
    {
    }

    void Update()
    {
        if (easy.me.obj_select != null)
        {
            if (easy.me.obj_select != obj_select)
            {
                obj_select = easy.me.obj_select;
                batiement bat = obj_select.GetComponent<batiement>();

                // Clearing first stops a click from also upgrading earlier selections.
                bt_level.onClick.RemoveAllListeners();
                bt_level.onClick.AddListener(delegate { Action(bat); });
            }

            batiement b = obj_select.GetComponent<batiement>();

            txt_level.text = b.level.ToString();
        }

    }


    /// <summary>
    /// The cost is the current level, and money must be strictly greater than it; for example,
    /// level 3 needs at least 4 money. The level then rises by one, to at most 10.
    /// </summary>
    public void Action(batiement bat)
    {
        if (manage.me.money > bat.level)
        {
            manage.me.money -= bat.level;

            Sonman.me.play_sound(Sonnore.click, transform.position);
            bat.level = Mathf.Clamp(bat.level + 1, 0, 10);
        }

    }
}
