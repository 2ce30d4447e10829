/*
 * Drives a Unity menu scene: it moves a highlight between on-screen buttons, cycles game options
 * stored on the shared manage.me object, loads scenes, and runs a shop that previews, prices and
 * buys cars, characters or weapons. The Create_car, Create_perso and Create_weapon flags pick
 * which manage.me list the shop pages through. Start, Gauche and Droite write the current page
 * into the matching selected index and call Change_Item, which rebuilds the preview and the price
 * that Buy then charges. The ready flag debounces input, and OnDestroy resets any selected item
 * that is not owned back to index 0 and saves.
 */
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Menuz : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so when several instances exist the last one to wake is the one other code
    /// reaches.
    /// </summary>
    public static Menuz me { get; private set; }

    public bool ready = true;

    public Menuz()
    {
    }

    public string Level;
    public Transform[] hide_inverse_onlevel_start;
    public Transform Obj_Selection;
    private int selection;
    public Button bt_select;
    Button[] all;
    public GameObject bt_Start;


    [Header(" Create")]
    public bool Create_perso;
    public bool Create_car;
    public bool Create_weapon;

    public GameObject menu_perso;
    public RuntimeAnimatorController runtime;
    public bool create_menu;
    public int Create_lvl;
    public GameObject bt_start;
    public GameObject bt_buy;
    public GameObject bt_inapp;
    public int page;
    int pagecount;
    public bool igot;
    GameObject obj;
    public int Cost;
    GameObject new_item;
    public bool use_pose_scale;
    public Transform pose;
    public bool hide_component;
    public bool add_auto_rotation;

    public bool load;

    public bool MultiLevel;
    [HideInInspector]
    public GameObject last_bt;

    public Text txt_cost;
    public GameObject[] Show_If_I_Got;
    public GameObject[] Hide_If_I_Got;

    bool isloading;
    public Text txt_loading;
    public GameObject[] hide_oneLoad;

    private void Awake()
    {
        me = this;
    }

    void OnDestroy()
    {
        Debug.Log("Secure_Menu");
        // Each selected index is reset only when it is in range and points at an item not owned;
        // an out-of-range index is left unchanged before Save_Game runs.
        if (manage.me.incar < manage.me.car.Count && !manage.me.car[manage.me.incar].igot)
        {
            manage.me.incar = 0;
        }
        if (manage.me.inperso < manage.me.perso.Count && !manage.me.perso[manage.me.inperso].igot)
        {
            manage.me.inperso = 0;
        }
        if (manage.me.inweapon < manage.me.weapon.Count && !manage.me.weapon[manage.me.inweapon].igot)
        {
            manage.me.inweapon = 0;
        }
        manage.me.Save_Game();
    }

    public void Resest_Save_Game()
    {
        // Only the saved data is deleted here; the starting money and resources are set in memory
        // and written by the next Save_Game, such as the one in OnDestroy.
        ES2.DeleteDefaultFolder();
        manage.me.money = 5000;
        manage.me.stone = 10;
        manage.me.wood = 5;
        manage.me.ilvl = 2018;
    }


    public void action()
    {
        if (bt_select != null)
        {
            bt_select.onClick.Invoke();
        }
    }

    IEnumerator Start()
    {
        // The page field seeds the selected index, and pagecount becomes the last valid page. If
        // more than one Create flag is set, the weapon list is applied last and its count wins.
        if (Create_car)
        {
            manage.me.incar = page;
        }
        if (Create_perso)
        {
            manage.me.inperso = page;
        }
        if (Create_weapon)
        {
            manage.me.inweapon = page;
        }
        if (Create_car)
        {
            pagecount = manage.me.car.Count - 1;
        }
        if (Create_perso)
        {
            pagecount = manage.me.perso.Count - 1;
        }
        if (Create_weapon)
        {
            pagecount = manage.me.weapon.Count - 1;
        }

        if (Create_perso || Create_car || Create_weapon)
        {
            Change_Item();
        }
        if (create_menu)
        {
            // Lays out Create_lvl level buttons in rows of 5, 2 units apart, starting at x = -4, y
            // = 1, and numbered from 1.
            createGridMenu(2, 1.75f, 5f, Create_lvl, -4, 1, 0);
        }

        // Input stays blocked for 0.3 s after the scene starts.
        yield return new WaitForSeconds(.3f);
        ready = true;
    }

    public void Set_In_Team(int mu)
    {
    }

    public void Set_In_Player(int mu)
    {
        manage.me.inperso = mu;
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Change_Map_Selection()
    {
        // Wraps to 0 after the last map; for example, with 4 maps, inlevel 3 becomes 0.
        manage.me.inlevel = (manage.me.inlevel + 1) % manage.me.Map.Count;
    }
    public void Change_mode_de_jeu()
    {
        int current = ((int)manage.me.opt_mode);
        // Cycling by the count of enum values relies on the values being consecutive from 0. The
        // same holds for the other Change_mode methods.
        int max = Enum.GetValues(typeof(Mode_de_jeu)).Length;
        manage.me.opt_mode = (Mode_de_jeu)((current + 1) % max);
    }
    public void Change_mode_difficulty()
    {
        int current = ((int)manage.me.opt_difficulty);
        int max = Enum.GetValues(typeof(Mode_difficity)).Length;
        manage.me.opt_difficulty = (Mode_difficity)((current + 1) % max);

    }
    public void Change_mode_quality()
    {
        int current = ((int)manage.me.opt_quality);
        int max = Enum.GetValues(typeof(Option_Quality)).Length;
        manage.me.opt_quality = (Option_Quality)((current + 1) % max);
        current = ((int)manage.me.opt_quality);
        // Maps the three option values 0, 1 and 2 to Unity quality levels 0, 2 and 5. Any other
        // value leaves the quality level unchanged.
        if (current == 0)
        {
            QualitySettings.SetQualityLevel(0);
        }
        if (current == 1)
        {
            QualitySettings.SetQualityLevel(2);
        }
        if (current == 2)
        {
            QualitySettings.SetQualityLevel(5);
        }

    }
    public void Change_mode_langue()
    {
        int current = ((int)manage.me.opt_langue);
        int max = Enum.GetValues(typeof(Langue)).Length;
        manage.me.opt_langue = (Langue)((current + 1) % max);
    }
    public void wait_for_click()
    {
        ready = false;
        // Cancelling first means repeated calls restart the 1.5 s timer instead of stacking, so
        // ready turns true only 1.5 s after the last call.
        CancelInvoke("after_wait");
        Invoke("after_wait",1.5f);
        
    }
    public void after_wait()
    {
        ready = true;
    }
    public void Change(int m)
    {
        Button oldbutton = bt_select;
        // Finds every Button in the scene on each call and sorts them by world y, so the index
        // counts from the lowest button upward.
        all = FindObjectsOfType<Button>();
        if (all.Length == 0)
        {
            bt_select = null;
            return;
        }

        all = all.OrderBy(go => go.transform.position.y).ToArray();
        // C# % keeps the sign, so stepping back from 0 gives -1, which wraps to the last button.
        // For example, with 4 buttons, selection 0 and m -1 gives 3.
        selection = (selection + m) % all.Length;
        if (selection <= -1)
        {
            selection = all.Length - 1;
        }
        bt_select = all[selection];
        Obj_Selection.transform.position = bt_select.transform.position;
        // The highlight is re-parented to the chosen button, and its RectTransform is then zeroed
        // so it fits that button's rect.
        Obj_Selection.transform.SetParent(bt_select.transform);
        Obj_Selection.transform.localScale = Vector3.one;
        if (bt_select != oldbutton)
        {
            Sonman.me.play_sound(Sonnore.click, Camera.main.transform.position);
        }
        
        RectTransform rectfl = Obj_Selection.GetComponent<RectTransform>();
        rectfl.anchoredPosition = Vector2.zero;
        rectfl.sizeDelta = Vector2.zero;
    }

    public void Refresh()
    {
        // Change(0) keeps the same index but re-sorts the current buttons, so the highlight moves
        // if buttons were added or removed.
        Change(0);
        Debug.Log("Refresh Menuz");
        helptxt[] textes = FindObjectsOfType<helptxt>();
        for (int i = 0; i < textes.Length; i++)
        {
            textes[i].Refresh();
        }
        Translate[] trads = FindObjectsOfType<Translate>();
        for (int i = 0; i < trads.Length; i++)
        {
            trads[i].tranlate();
        }
    }

    public void myinput()
    {
    }

    public void GoToThisLevel()
    {
        if (MultiLevel)
        {
            // In MultiLevel mode the first click turns the level buttons into a page of 10. For
            // example, with last_bt named "3", a button named "4" becomes "24". MultiLevel then
            // turns off, so the next click loads a scene.
            int level = int.Parse(last_bt.name);

            Menu_info[] menus = FindObjectsOfType<Menu_info>();
            for (int i = 0; i < menus.Length; i++)
            {
                int actual_level = int.Parse(menus[i].name);
                menus[i].name = (actual_level + ((level - 1) * 10)).ToString();
                menus[i].Refresh();
            }
            MultiLevel = false;
        } else
        {
            if (!load)
            {
                // The load flag blocks a second scene load from repeated clicks.
                load = true;
                int level = int.Parse(last_bt.name);
                Loading();
                // The button number wraps over Next_Level; for example, level 12 with 10 entries
                // loads entry 2.
                string nom = manage.me.Next_Level[level % manage.me.Next_Level.Length];
                SceneManager.LoadScene(nom);
            }
        }
    }
    public void GoToNameLevel()
    {
        if (!load)
        {
            load = true;
            Loading();
            // The clicked button's name is used directly as the scene name.
            SceneManager.LoadScene(last_bt.name);
        }
    }
    public void GoLevel()
    {
        if (!load)
        {
            Loading();
            load = true;
            SceneManager.LoadScene(Level);
        }
    }

    public void Remove_All()
    {
        LinkUi.me.mask_all();
        LinkUi.me.mask_active(0);
        Refresh();
    }

    public void set_ready()
    {
        ready = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.H))
        {
            // The H key sets every lvl entry to 10 and refreshes each Menu_info to show it.
            for (int i = 0; i < manage.me.lvl.Length; i++)
            {
                manage.me.lvl[i] = 10;
            }
            Menu_info[] menus = FindObjectsOfType<Menu_info>();
            for (int i = 0; i < menus.Length; i++)
            {
                menus[i].Refresh();
            }
        }
        if (bt_start != null)
        {
            // Runs every frame, so the start and buy buttons follow igot even after Buy changes
            // it.
            bt_start.SetActive(igot);
        }
        if (bt_buy != null)
        {
            bt_buy.SetActive(!igot);
        }
    }



    public void Change_Item()
    {
        GameObject item = null;
        igot = false;
        // With more than one flag set, the last matching list overwrites item and igot. If no flag
        // is set, item stays null.
        if (Create_car)
        {
            item = manage.me.car[page].iampresent;
            igot = manage.me.car[page].igot;
        }
        if (Create_perso)
        {
            item = manage.me.perso[page].iampresent;
            igot = manage.me.perso[page].igot;
        }
        if (Create_weapon)
        {
            item = manage.me.weapon[page].iampresent;
            igot = manage.me.weapon[page].igot;
        }
        if (new_item != null)
        {
            // Only one preview exists at a time; the previous clone is destroyed before the new
            // one is made.
            Destroy(new_item);
        }
        foreach (GameObject go in Show_If_I_Got)
        {
            go.SetActive(igot);
        }
        foreach (GameObject go in Hide_If_I_Got)
        {
            go.SetActive(!igot);
        }
        System.GC.Collect();


        Transform cloned_item = Instantiate(item.transform, pose.position, pose.rotation);
        new_item = cloned_item.gameObject;
        new_item.SetActive(true);

        if (use_pose_scale)
        {
            new_item.transform.localScale = pose.transform.localScale;
        }
        else
        {
            new_item.transform.localScale = item.transform.localScale;
        }
        // Both messages are optional for receivers. set_iam passes the page index to any script on
        // the clone or its children.
        new_item.BroadcastMessage("set_iam", page, SendMessageOptions.DontRequireReceiver);
        new_item.BroadcastMessage("Refresh", SendMessageOptions.DontRequireReceiver);



        // Price grows linearly with the page, and page 0 costs nothing. For example, cost 100,
        // multiplier 1.5 and page 3 give (int)(100 * 4.5) = 450.
        Cost = (int)(manage.me.cost * (page * manage.me.cost_multplicateur));
        if (txt_cost != null)
        {
            txt_cost.text = Cost.ToString();
        }
        if (new_item.GetComponent<Rigidbody2D>() != null)
        {
            new_item.GetComponent<Rigidbody2D>().isKinematic = true;
        }

        if (new_item.GetComponent<Loot>() != null)
        {
            manage.me.Selected_Loot = new_item.GetComponent<Loot>();
        }

        if (runtime != null)
        {
            if (new_item.GetComponentInChildren<Animator>() != null)
            {
                new_item.GetComponentInChildren<Animator>().runtimeAnimatorController = runtime;
            }
        }

        // Every script on the clone is disabled first. Loot and ChangeLook are re-enabled
        // afterwards, including inactive ones, so this order must be kept.
        if (hide_component)
        {
            if (new_item.GetComponentsInChildren<MonoBehaviour>().Length > 0)
            {
                MonoBehaviour[] tabmonco = new_item.GetComponentsInChildren<MonoBehaviour>();
                for (int i = 0; i < tabmonco.Length; i++)
                {
                    if (tabmonco[i] != null)
                    {
                        tabmonco[i].enabled = false;
                    }
                }
            }
        }

        foreach (Loot comp in new_item.GetComponentsInChildren<Loot>(true))
        {
            comp.enabled = true;
        }

        // 3D bodies are frozen with gravity off, so the preview stays where pose placed it.
        if (new_item.GetComponentsInChildren<Rigidbody>().Length > 0)
        {
            foreach (Rigidbody comp in new_item.GetComponentsInChildren<Rigidbody>())
            {
                comp.useGravity = false;
                comp.isKinematic = true;
            }
        }
        foreach (ChangeLook comp in new_item.GetComponentsInChildren<ChangeLook>(true))
        {
            comp.enabled = true;
        }

        Camera[] cams = new_item.GetComponentsInChildren<Camera>();
        // Deactivates the whole GameObject holding each child camera found on the clone.
        for (int i = 0; i < cams.Length; i++)
        {
            cams[i].gameObject.SetActive(false);
        }

        if (add_auto_rotation)
        {
            new_item.AddComponent<HotEnable>();
            new_item.GetComponent<HotEnable>().me = HotEnable.Do.rotation;
        }
    }


    public void Gauche()
    {
        if (ready)
        {
            // Stepping left from page 0 wraps to pagecount, the last page.
            if (this.page - 1 < 0)
            {
                this.page = pagecount;
            }
            else
            {
                this.page = this.page - 1;
            }
            if (Create_car)
            {
                manage.me.incar = page;
            }
            if (Create_perso)
            {
                manage.me.inperso = page;
            }
            if (Create_weapon)
            {
                manage.me.inweapon = page;
            }

            if (Create_perso || Create_car || Create_weapon)
            {
                Change_Item();
            }
            // ready drops now and returns through be_ready after 0.1 s. The Invoke is delayed, so
            // setting ready after scheduling it is safe.
            Invoke("be_ready", .1f);
            ready = false;
        }
    }

    public void Droite()
    {
        if (ready)
        {
            // Stepping right past pagecount wraps to page 0.
            if (this.page + 1 > pagecount)
            {
                this.page = 0;
            }
            else
            {
                this.page = this.page + 1;
            }
            if (Create_car)
            {
                manage.me.incar = page;
            }
            if (Create_perso)
            {
                manage.me.inperso = page;
            }
            if (Create_weapon)
            {
                manage.me.inweapon = page;
            }

            if (Create_perso || Create_car || Create_weapon)
            {
                Change_Item();
            }
            Invoke("be_ready", .1f);
            ready = false;
        }
    }

    public void be_ready()
    {
        ready = true;
    }

    public void Buy()
    {
        // Cost comes from the last Change_Item. When money is short, nothing changes and only the
        // refusal sound plays.
        if (Cost <= manage.me.money)
        {

            if (Create_car)
            {
                manage.me.car[page].igot = true;
                manage.me.money -= Cost;
                igot = true;
            }
            if (Create_perso)
            {
                manage.me.perso[page].igot = true;
                manage.me.money -= Cost;
                igot = true;
            }
            if (Create_weapon)
            {
                manage.me.weapon[page].igot = true;
                manage.me.money -= Cost;
                igot = true;
            }

            Sonman.me.play_sound(Sonnore.buy, transform.position);
        }
        else
        {
            Sonman.me.play_sound(Sonnore.buynot, transform.position);
        }
        // Runs in both branches, so after a failed purchase the owned and not-owned objects show
        // the unchanged igot.
        foreach (GameObject go in Show_If_I_Got)
        {
            go.SetActive(igot);
        }
        foreach (GameObject go in Hide_If_I_Got)
        {
            go.SetActive(!igot);
        }
    }

    public void Loading()
    {
        // Called before each SceneManager.LoadScene in this class. It shows the loading text and
        // hides the listed objects.
        isloading = true;
        if (txt_loading != null)
        {
            txt_loading.text = "Loading";
        }
        foreach(GameObject go in hide_oneLoad)
        {
            go.SetActive(false);
        }
    }

    public void Pcinput()
    {
        // Copies whether menu_perso is active into Create_perso; nothing changes when menu_perso
        // is null.
        if (menu_perso != null)
        {
            if (menu_perso.activeSelf)
            {
                Create_perso = true;
            }
            else
            {
                Create_perso = false;
            }
        }
    }

    public GameObject obj_bouton;
    public GameObject Map;
    public List<Sprite> Spr;
    void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx, float by, float page)
    {
        // Converts the float column count to int through its string form; 5f prints as "5" and
        // parses to 5.
        int nbcol = int.Parse(nbCol + "");
        for (int i = 0; i < nbBt; i++)
        {
            float x = bx + largeurBT * (i % nbcol);
            // i / nbcol is integer division, so it gives the row number. For example, i = 7 with
            // bx -4, by 1, width 2 and height 1.75 gives x = 0, y = -0.75, and the button is named
            // "8".
            float y = by - hauteurBT * Mathf.RoundToInt((i / nbcol));
            GameObject bouton = (GameObject)Instantiate(obj_bouton, new Vector3(x, y, 0), Quaternion.identity);
            float num = i + 1 + page;

            string leveltxt = num + "";
            // The button name holds its level number, which GoToThisLevel and GoToNameLevel later
            // read through last_bt.name.
            bouton.name = leveltxt;
            bouton.SetActive(true);

            bouton.transform.SetParent(Map.transform);


            RectTransform tfm = bouton.GetComponent<RectTransform>();
            tfm.localScale = new Vector3(1, 1, 1); //corriger bug rescale

            if (Spr.Count != 0)
            {
                // Sprites are reused in order when there are more buttons than sprites.
                bouton.GetComponent<Image>().sprite = Spr[i % Spr.Count];
            }
        }
    }

    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/pages/ExampleStudio/100000000000000");
    }
    public void Tweeter()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
    public void Garvaro()
    {
        Application.OpenURL("http://www.examplestudio.example");
    }
    public void Youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1");
    }
    public void ThisGame()
    {
        // Builds a store link from manage.me.IDGame.
        Application.OpenURL("market://details?id=" + manage.me.IDGame);
    }
    public void Politique_de_confidientialite()
    {
        Application.OpenURL("http://examplestudio.example/politique-de-confidentialite");
    }
}
