/*
 * Runs the city-building game loop around a set of streets. It owns the prefab catalogs (houses,
 * men, women, cars) and the inventory counts in igot, indexed by each prefab's Unique id, and it
 * handles gift draws, purchases, upgrades and the yearly tick. Start loads saved counters, numbers
 * every SimStreet and schedules tout_les_ans 60 seconds later; Next_Year leads to drawpub, which
 * schedules the following tick. Buy and Upgrade act on the current selection, set by SimTab
 * buttons or by clicks in Update, and Update also eases the camera toward Cam_Target and switches
 * the info panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SimCraft : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, which runs before any Start in the scene, so SimStreet and SimTab can use
    /// it from their Start.
    /// </summary>
    public static SimCraft me { get; private set; }
    public List<GameObject> House;
    public List<GameObject> Man;
    public List<GameObject> Woman;
    public List<GameObject> Car;
    /// <summary>
    /// Owned copies per prefab, indexed by the integer parsed from its Loot stat.Unique; gifts,
    /// births and replaced street items add to it and Buy takes one away, so it must be longer than
    /// the largest Unique id.
    /// </summary>
    public List<int> igot;
    public Loot loot;
    public GameObject Select;
    /// <summary>
    /// Category of the selection: 0 house, 1 man, 2 woman, 3 car, matching the branches in Buy and
    /// SimTab.type.
    /// </summary>
    public int Select_type;
    /// <summary>
    /// Index of Select within its category list, stored on the street so SimStreet.Create can
    /// rebuild the object later.
    /// </summary>
    public int select_iam;

    [Header("cadeau")]
    public int Cadeau_count = 10;
    /// <summary>
    /// Category of the next gift; Get_Cadeau cycles it 0, 1, 2, 3, 0, so gifts rotate house, man,
    /// woman, car.
    /// </summary>
    public int incadeau;
    public Transform cadeau_cam_pos;
    public Transform cadeau_pos;
    public Button cadeau_bouton;
    public Text cadeau_text;

    public GameObject obj_cadeau;
    public GameObject obj_Upgrade;
    public GameObject obj_Mariage;


    /// <summary>
    /// True while the camera shows the gift spot; leaving it snaps the camera instead of gliding,
    /// and Update keeps the marriage button and buy panel hidden meanwhile.
    /// </summary>
    bool iam_in_cadeau_cam = false;

    [Header("Camera")]
    public Transform Cam_Start_Pos;
    public Transform Cam_Target;
    public float Cam_Speed_Move;
    public float Cam_Speed_Look;

    [Header("END")]
    public Text txt_end_money;
    public Text txt_end_cadeau;
    public Text txt_end_bebe;
    public Text txt_end_mort;
    public Text txt_end_wood;

    /// <summary>
    /// Year-end totals: reset at the start of tout_les_ans, partly filled by SimStreet.Anner, then
    /// applied to resources and shown on the end panel.
    /// </summary>
    public int info_momoney;
    public int info_cadeau;
    public int info_bebe;
    public int info_mort;
    public int info_wood;

    public GameObject Obj_End;
    public GameObject obj_News_Letter;
    public GameObject loading_obj;
    /// <summary>
    /// Filled in Start; each street's iam is its position in this array, which select_Street
    /// indexes.
    /// </summary>
    public SimStreet[] street;
    public int select_Street;

    public GameObject obj_Selection_info;
    public GameObject obj_Buy_info;

    [Header("UI INFO")]
    public Image Image_Select;
    public Button obj_button_Mariage;
    public Button Obj_Buy_Button;
    public Button Obj_Upgrade_Button;

    private void Awake()
    {
        me = this;
    }

    /// <summary>
    /// Reads the gift counter, gift category and inventory, keeping the Inspector values for any
    /// key not yet saved.
    /// </summary>
    public void Load()
    {

        if (ES2.Exists("Cadeau_count"))
        {
            Cadeau_count = ES2.Load<int>("Cadeau_count");
        }

        if (ES2.Exists("incadeau"))
        {
            incadeau = ES2.Load<int>("incadeau");
        }

        if (ES2.Exists("igot"))
        {
            igot = ES2.LoadList<int>("igot");
        }
    }

    public void Save()
    {
        ES2.Save(Cadeau_count, "Cadeau_count");
        ES2.Save(incadeau, "incadeau");
        ES2.Save(igot, "igot");
    }

    /// <summary>
    /// Opens one gift: spends it, moves the camera to the gift spot, shows a box effect and a
    /// random prefab of the current category, and adds one copy of that prefab to igot.
    /// </summary>
    public void Get_Cadeau()
    {
        // With no gifts left nothing happens, so the camera stays where it was.
        if (Cadeau_count == 0)
            return;

        Cadeau_count--;
        LinkUi.me.mask_active(8);
        loot = null;

        // The camera is placed directly, and Cam_Target is set to the same spot so MoveCam holds
        // it there.
        Camera.main.transform.position = cadeau_cam_pos.transform.position;
        Camera.main.transform.rotation = cadeau_cam_pos.transform.rotation;

        Cam_Target = cadeau_cam_pos;

        obj_button_Mariage.gameObject.SetActive(false);
        iam_in_cadeau_cam = true;

        GameObject targ = null;

        if (incadeau == 0)
        {
            targ = House.Rand();
        }

        if (incadeau == 1)
        {
            targ = Man.Rand();
        }

        if (incadeau == 2)
        {
            targ = Woman.Rand();
        }

        if (incadeau == 3)
        {
            targ = Car.Rand();
        }


        var obj_box = Instantiate(obj_cadeau, cadeau_pos);
        Destroy(obj_box, 3.5f);

        // The shown copy is only for display: its collider is off so clicks pass through, and it
        // is destroyed after 1.5 s, before the box at 3.5 s.
        var obj = Instantiate(targ, cadeau_pos);
        obj.GetComponent<Collider>().enabled = false;
        obj.transform.localScale = Vector3.one;


        int i_got = int.Parse(obj.GetComponent<Loot>().stat.Unique);
        igot[i_got]++;

        Destroy(obj, 1.5f);
        // Example: incadeau 3 draws a car, then (3 + 1) % 4 gives 0, so the next gift is a house.
        incadeau = (incadeau + 1) % 4;
        cadeau_text.text = Cadeau_count.ToString();
    }


    /// <summary>
    /// Raises the selected object's level for one wood while its level is 4 or less, so level 5 is
    /// the highest reached; each upgrade doubles atk, mtk and def, e.g. atk 10 becomes 20, then 40.
    /// </summary>
    public void Upgrade()
    {
        if (loot != null && manage.me.wood >= 1 && loot.stat.level <= 4)
        {
            loot.stat.level++;
            manage.me.wood--;
            // Rarity follows the new level by casting the level number to the rare enum.
            loot.stat.rare = (rare)(loot.stat.level);

            loot.stat.atk += loot.stat.atk;
            loot.stat.mtk += loot.stat.mtk;
            loot.stat.def += loot.stat.def;

            loot.Save();

            // Score sets the upper bound of the stone roll in tout_les_ans.
            easy.me.score += 1;

            var obj = Instantiate(obj_Upgrade, loot.transform);
            Destroy(obj, 3.5f);
        }
    }

    /// <summary>
    /// Loads saved counters, numbers the streets, grants one gift per launch and schedules the
    /// first yearly tick 60 seconds later.
    /// </summary>
    IEnumerator Start()
    {
        Load();
        // Numbering follows the order FindObjectsOfType returns, and a clicked street is found
        // again through this number.
        street = FindObjectsOfType<SimStreet>();
        int gg = 0;

        foreach (var i in street)
        {
            i.iam = gg;
            gg++;
        }

        Cadeau_count += 1;



        //Game START
        Invoke("tout_les_ans", 60);


        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Ends a year: rolls gifts, births and stone, ages every street, applies the totals, shows the
    /// end panel and saves; it does not reschedule itself, drawpub does.
    /// </summary>
    public void tout_les_ans()
    {
        info_momoney = 0;
        // Random.Range with ints excludes its upper bound, so this gives 1 or 2 gifts.
        info_cadeau = UnityEngine.Random.Range(1, 3);
        // Births range from 1 to combo, with combo 0 still giving 1; combo 3 gives 1, 2 or 3.
        info_bebe = UnityEngine.Random.Range(1, easy.me.combo + 1);
        info_mort = 0;
        // Stone ranges from 1 to score; a year with no upgrades gives exactly 1.
        info_wood = UnityEngine.Random.Range(1, easy.me.score + 1);

        for (int i = 0; i < info_bebe; i++)
        {
            // Each birth adds a random woman for rolls 51 to 99 and a random man for 0 to 50, into
            // the inventory rather than onto a street.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                int i_got = int.Parse(Woman.Rand().GetComponent<Loot>().stat.Unique);
                igot[i_got]++;
            }
            else
            {
                int i_got = int.Parse(Man.Rand().GetComponent<Loot>().stat.Unique);
                igot[i_got]++;
            }
        }

        Debug.Log("ANNER");
        // Selection is cleared because Anner may destroy the selected object.
        loot = null;
        manage.me.ilvl++;

        // Anner adds income into info_momoney and deaths into info_mort, so it must run after the
        // reset above and before money is applied below.
        foreach (var i in street)
        {
            i.Anner();
            i.Save();
        }

        manage.me.money += info_momoney;
        Cadeau_count += info_cadeau;
        manage.me.stone += info_wood;
        manage.me.wood += 1;

        LinkUi.me.mask_all();

        Obj_End.SetActive(true);

        txt_end_money.text = info_momoney.ToString();
        txt_end_bebe.text = info_bebe.ToString();
        txt_end_cadeau.text = info_cadeau.ToString();

        txt_end_mort.text = info_mort.ToString();
        txt_end_wood.text = info_wood.ToString();




        // Score and combo are used up by this year's rolls and start over.
        easy.me.score = 0;
        easy.me.combo = 0;

        Save();
        manage.me.Save_Game();
    }

    /// <summary>
    /// Hides the end panel, shows the loading screen and lets drawpub restart the yearly timer.
    /// </summary>
    public void Next_Year()
    {
        StartCoroutine("drawpub");
        Obj_End.SetActive(false);
        loading_obj.SetActive(true);
    }

    /// <summary>
    /// Waits 3 seconds in total, removes the loading screen, schedules the next tout_les_ans 60
    /// seconds later and refreshes the gift count.
    /// </summary>
    public IEnumerator drawpub()
    {
        yield return new WaitForSeconds(1.5f);

        yield return new WaitForSeconds(1.5f);
        loading_obj.SetActive(false);

        LinkUi.me.mask_active(8);
        Invoke("tout_les_ans", 60);
        cadeau_text.text = Cadeau_count.ToString();
    }

    public void ChangeCity()
    {

    }

    /// <summary>
    /// Marks the selected street married, hides the button and plays the effect over the man and
    /// woman anchors; combo rises by one, widening next year's birth range.
    /// </summary>
    public void Mariage()
    {
        easy.me.combo += 1;
        obj_button_Mariage.gameObject.SetActive(false);
        street[select_Street].Mariage = true;

        var obj = Instantiate(obj_Mariage, street[select_Street].transform.Find("H"));
        Destroy(obj, 3.5f);

        var obj_2 = Instantiate(obj_Mariage, street[select_Street].transform.Find("F"));
        Destroy(obj_2, 3.5f);
    }
    /// <summary>
    /// Moves to the next street, wrapping to 0 after the last, and targets its "camera" child; each
    /// street needs children named camera, house, H, F and cars.
    /// </summary>
    public void SelectStreet()
    {
        loot = null;
        LinkUi.me.mask_active(8);
        obj_button_Mariage.gameObject.SetActive(false);

        select_Street = (select_Street + 1) % street.Length;

        // From the gift spot the camera jumps straight to the street; otherwise only the target
        // changes and MoveCam glides there.
        if (iam_in_cadeau_cam)
        {
            Camera.main.transform.position = street[select_Street].transform.Find("camera").transform.position;
            Camera.main.transform.rotation = street[select_Street].transform.Find("camera").transform.rotation;

            Cam_Target = street[select_Street].transform.Find("camera");
        }
        else
        {
            Cam_Target = street[select_Street].transform.Find("camera");
        }

        iam_in_cadeau_cam = false;
    }
    /// <summary>
    /// Returns the camera to the overview position, jumping from the gift spot and gliding
    /// otherwise.
    /// </summary>
    public void GooMap()
    {
        loot = null;
        if (iam_in_cadeau_cam)
        {
            Camera.main.transform.position = Cam_Start_Pos.transform.position;
            Camera.main.transform.rotation = Cam_Start_Pos.transform.rotation;

            Cam_Target = Cam_Start_Pos;
        }
        else
        {
            Cam_Target = Cam_Start_Pos;
        }

        iam_in_cadeau_cam = false;
    }
    public void Sell()
    {

    }

    /// <summary>
    /// Places the selected catalog prefab on the current street in the slot given by Select_type,
    /// charging the cost in loot and returning any replaced object to the inventory.
    /// </summary>
    public void Buy()
    {
        if (Select == null)
            return;

        // Set to 1 when the street had an empty slot before this purchase, so the wood reward
        // below is paid only when the last slot gets filled.
        int i_iam_venner = 0;

        if (street[select_Street].obj_House == null || street[select_Street].obj_Cars == null || street[select_Street].obj_Man == null || street[select_Street].obj_Woman == null)
        {
            i_iam_venner = 1;
        }

        Transform default_terrain_pos = street[select_Street].transform;

        // The cost comes from loot, the selection set by a SimTab button; Update makes the Buy
        // button non-interactable when that cost is above money.
        manage.me.money -= (int)loot.stat.cost;
        Sonman.me.play_sound(Sonnore.buy, new Vector3());

        if (Select_type == 0)
        {
            // A replaced item is destroyed and its copy goes back to igot, so buying over an
            // occupied slot swaps items.
            if (street[select_Street].obj_House != null)
            {
                int t = int.Parse(street[select_Street].obj_House.GetComponent<Loot>().stat.Unique);
                Destroy(street[select_Street].obj_House);

                igot[t]++;
            }

            // The street keeps the instance and its list index; SimStreet.Save persists the index
            // and Create rebuilds from it.
            street[select_Street].obj_House = Instantiate(Select, default_terrain_pos.Find("house"));
            street[select_Street].House = select_iam;

            loot = street[select_Street].obj_House.GetComponent<Loot>();
        }
        if (Select_type == 1)
        {
            if (street[select_Street].obj_Man != null)
            {
                int t = int.Parse(street[select_Street].obj_Man.GetComponent<Loot>().stat.Unique);
                Destroy(street[select_Street].obj_Man);

                igot[t]++;
            }

            street[select_Street].obj_Man = Instantiate(Select, default_terrain_pos.Find("H"));
            street[select_Street].Man = select_iam;
            loot = street[select_Street].obj_Man.GetComponent<Loot>();

            // Changing the man or woman ends the street's marriage, so the Mariage button can
            // appear again.
            street[select_Street].Mariage = false;

        }
        if (Select_type == 2)
        {
            if (street[select_Street].obj_Woman != null)
            {
                int t = int.Parse(street[select_Street].obj_Woman.GetComponent<Loot>().stat.Unique);
                Destroy(street[select_Street].obj_Woman);


                igot[t]++;
            }

            street[select_Street].obj_Woman = Instantiate(Select, default_terrain_pos.Find("F"));
            street[select_Street].Woman = select_iam;
            loot = street[select_Street].obj_Woman.GetComponent<Loot>();
            street[select_Street].Mariage = false;
        }
        if (Select_type == 3)
        {
            if (street[select_Street].obj_Cars != null)
            {
                int t = int.Parse(street[select_Street].obj_Cars.GetComponent<Loot>().stat.Unique);
                Destroy(street[select_Street].obj_Cars);

                igot[t]++;
            }

            street[select_Street].obj_Cars = Instantiate(Select, default_terrain_pos.Find("cars"));
            street[select_Street].Cars = select_iam;
            loot = street[select_Street].obj_Cars.GetComponent<Loot>();
        }

        // Example: a street with house, man and car buys a woman; it was incomplete and is now
        // full, so one wood is paid; replacing an item on a full street pays nothing.
        if (street[select_Street].obj_House != null && street[select_Street].obj_Cars != null && street[select_Street].obj_Man != null && street[select_Street].obj_Woman != null && i_iam_venner == 1)
        {
            manage.me.wood += 1;
        }


        // Placing the item uses up one owned copy; the others stay in inventory.
        igot[int.Parse(Select.GetComponent<Loot>().stat.Unique)]--;
        street[select_Street].Save();

        LinkUi.me.mask_all();
        LinkUi.me.mask_active(8);
    }

    public void change_selection()
    {

    }
    /// <summary>
    /// Position moves a fixed distance per call, Cam_Speed_Move times the fixed time step, while
    /// rotation closes a fraction of the remaining angle: speed 5 with step 0.02 closes 10% per
    /// call.
    /// </summary>
    void MoveCam()
    {
        var camObj_pos = Camera.main.transform.position;
        camObj_pos = Vector3.MoveTowards(camObj_pos, Cam_Target.position, Time.fixedDeltaTime * Cam_Speed_Move);
        Camera.main.transform.position = camObj_pos;

        var camObj_vec = Camera.main.transform.rotation;
        camObj_vec = Quaternion.Lerp(camObj_vec, Cam_Target.rotation, Time.fixedDeltaTime * Cam_Speed_Look);
        Camera.main.transform.rotation = camObj_vec;
    }

    void Update()
    {
        MoveCam();


        // SimStreet.Update may turn the marriage button on, so it is hidden again while at the
        // gift spot.
        if (iam_in_cadeau_cam)
        {
            me.obj_button_Mariage.gameObject.SetActive(false);
        }

        if (loot != null)
        {
            if (loot.stat.cost <= manage.me.money)
            {
                Obj_Buy_Button.interactable = true;
            }
            else
            {
                Obj_Buy_Button.interactable = false;
            }

            if (1 <= manage.me.wood)
            {
                Obj_Upgrade_Button.interactable = true;
            }
            else
            {
                Obj_Upgrade_Button.interactable = false;
            }
        }


        if (loot != null)
        {
            // An active selection is an object in the world and gets the selection panel; an
            // inactive one gets the buy panel, except at the gift spot.
            if (loot.gameObject.activeInHierarchy)
            {
                obj_Selection_info.SetActive(true);
                obj_Buy_info.SetActive(false);
            }
            else
            {
                obj_Selection_info.SetActive(false);

                if (iam_in_cadeau_cam)
                {
                    obj_Buy_info.SetActive(false);
                }
                else
                {
                    obj_Buy_info.SetActive(true);
                }
            }
        }
        else
        {
            obj_Selection_info.SetActive(false);
            obj_Buy_info.SetActive(false);
        }

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            EventSystem es = EventSystem.current;
            // Clicks on UI are ignored so a button press does not also select what lies behind it.
            if (es.IsPointerOverGameObject())
                return;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);// checks for world space collider
            if (Physics.Raycast(ray, out hit, 5000))
            {
                Debug.Log("JHOT ");
                if (hit.collider.GetComponent<Loot>() != null)
                {
                    loot = hit.collider.GetComponent<Loot>();
                    Select_type = loot.stat.iam;
                    change_selection();
                }
                if (hit.collider.GetComponent<SimStreet>() != null)
                {
                    // SelectStreet advances by one, so subtracting one lands on the clicked
                    // street: iam 2 sets 1 and SelectStreet makes it 2; iam 0 sets -1 and (-1 + 1)
                    // % Length gives 0.
                    select_Street = hit.collider.GetComponent<SimStreet>().iam - 1;
                    SelectStreet();
                }
            }

        }
    }
}
