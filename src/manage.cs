/*
 * A persistent singleton holding options, currencies, unlock lists, achievement counters and the
 * selected loot. Awake keeps one instance alive across scene loads. The sceneLoaded handler
 * switches pause rights between the menu and other scenes. Start restores saved progress, and
 * Update handles Escape for finishing and pausing. Save_Game and Load_Game must use matching keys.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;



/// <summary>
/// The early execution order sets me before ordinary scripts' Awake and Start, which read
/// manage.me.
/// </summary>
[DefaultExecutionOrder(-100)]
public class manage : MonoBehaviour {

public static manage me {
    get;
    private set;
}
    public enum scene {
        menu,
        map,
    }

    [System.Serializable]
    public class Stuff
    {
        public bool igot;
        public GameObject iam;
        public GameObject iampresent;
        public Sprite texture_sprite;

        public string name;
    }
	[System.Serializable]
    public class Map_information
    {
        public bool igot;
        public UnityEngine.Object iam;
        public Sprite sprite;

        public string name;
        public int cost;
       
    }
    [System.Serializable]
    public class Hautfait
    {
        public int gamestart;
        public int win;
        public int kill;
        public int dmg;
        public int build;
        public int bosskill;

    }
    public string IDGame;
    public bool sendnotification;
    public int cost;
    public int money;
    public int stone;
    public int wood;

    public Texture2D ShareTexture;

  
    public int[] lvl;
    public int[] lvl_star;

    public Scene iam;
    [Header("Option")]
    public Mode_de_jeu opt_mode;
    public Option_Quality opt_quality;

    public Langue opt_langue;
    
    public Mode_difficity opt_difficulty;
    public string[] Next_Level;
    
    [Header("INFO")]
    public List<Stuff> perso;
    
    public List<Stuff> weapon;
    public List<Stuff> car;
    public List<Stuff> tank;
    public Stat Global_Stat;
    public List<Map_information> Map;

    public int inlevel;
    public int incar;
    public int inperso;
    public int inweapon;


    public int experience;
    public int ilvl;
   
    public int Xp;
    public bool test;
   

    public bool youwin;
   
    public float cost_multplicateur = 1;
    public int max_munition = 1000;
    public GameObject player;


    public bool add_bot;

    public bool add_borderland;
    public Sprite[] spr;
   public int[] fake_need;

   public Hautfait HautFait;

   public Loot Selected_Loot;

   public Sprite[] flag;

   public bool can_pause = false;

          public void Inverse_bool(ref bool ok)
        {
            ok = !ok;
        }

   public bool we_lost_controler;

    public bool isMenu;

    public bool Can_Finish;

    void Awake() {

        // The first instance to wake stays me and survives scene loads; a copy brought by a
        // later load of its scene removes itself.
        if (me != null && me != this) {
            Destroy(gameObject);
            return;
        }
        me = this;

        DontDestroyOnLoad(gameObject);

        SceneManager.sceneLoaded += OnLevelChange;
  }



void OnDisable (){
    SceneManager.sceneLoaded -= OnLevelChange;
}

 
    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnLevelChange;
    }
   

    /// <summary>
    /// Only the scene named "Menu" disables pausing; every other scene enables it, and both cases
    /// clear we_lost_controler.
    /// </summary>
    public void OnLevelChange(Scene scene, LoadSceneMode mode){

          if (scene.name == "Menu") {
                isMenu = true;
                can_pause = false;
                we_lost_controler = false;
            }
            else {
                we_lost_controler = false;
                isMenu = false;
                can_pause = true;
            }
       
    }




   
    	// Use this for initialization
	void Start () {
        // Loading comes first so the increment lands on the restored counter instead of being
        // overwritten.
        Load_Game();
        HautFait.gamestart += 1;
	}



	// Update is called once per frame

	void Update () {
    // A single Escape press can both finish the run and toggle the pause menu when both Can_Finish
    // and can_pause are set.
    if (Can_Finish && Input.GetKeyDown(KeyCode.Escape) && easy.me != null)
    {
        easy.me.Finish();
    }
    

    if (can_pause) {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles: an existing Pause object is destroyed, otherwise SetPause creates
            // one.
            if (FindObjectOfType<Pause>() != null)
            {

                Destroy(FindObjectOfType<Pause>().gameObject);
            }
            else
            {
                SetPause();
            }


        }
    }
		
	}

    void OnEnable() {
        
            
    }

	



    public void Save_Game(){

        
        ES2.Save(HautFait.bosskill ,"bosskill");
        ES2.Save(HautFait.build ,"build");
        ES2.Save(HautFait.dmg ,"dmg");
        ES2.Save(HautFait.gamestart ,"gamestart");
        ES2.Save(HautFait.kill ,"kill");
        ES2.Save(HautFait.win ,"win");
        ES2.Save(Xp,"xp");
        ES2.Save(ilvl,"ilvl");
        ES2.Save(lvl,"lvl");
        ES2.Save(money,"money");
        ES2.Save(wood,"wood");
        ES2.Save(stone,"stone");


        ES2.Save(fake_need,"fake_need");

  
        // Unlock flags are stored by list index, so reordering these lists changes which entry a
        // saved flag applies to.
        for (int i = 0; i < weapon.Count ; i++) {
            ES2.Save(weapon[i].igot,"gotweapon" + i.ToString());
        }
        for (int i = 0; i < car.Count ; i++) {
              ES2.Save(car[i].igot,"gotcar" + i.ToString());
        }
        for (int i = 0; i < perso.Count ; i++) {
              ES2.Save(perso[i].igot,"gotperso" + i.ToString());
        }

        Debug.Log(" Save_Game ");

        ES2.Save(Global_Stat, "Stat");


    }


    public void Load_Game(){
        // "bosskill" serves as the marker of an earlier save. Without it all fields keep their
        // inspector values, and with it every key Save_Game writes is read back.
        if (!ES2.Exists("bosskill")) {
            return;
        }
       
        HautFait.bosskill = ES2.Load<int>("bosskill");
        HautFait.build = ES2.Load<int>("build");
        HautFait.dmg = ES2.Load<int>("dmg");
        HautFait.gamestart = ES2.Load<int>("gamestart");
        HautFait.kill = ES2.Load<int>("kill");
        HautFait.win = ES2.Load<int>("win");

        Xp = ES2.Load<int>("xp");
        ilvl = ES2.Load<int>("ilvl");
        lvl = ES2.LoadArray<int>("lvl");
        fake_need = ES2.LoadArray<int>("fake_need");

        money = ES2.Load<int>("money");
        wood = ES2.Load<int>("wood");
        stone = ES2.Load<int>("stone");

    for (int i = 0; i < weapon.Count ; i++) {
            weapon[i].igot = ES2.Load<bool>("gotweapon" + i.ToString());
        }

        for (int i = 0; i < perso.Count ; i++) {
              perso[i].igot = ES2.Load<bool>("gotperso" + i.ToString());
        }

        for (int i = 0; i < car.Count ; i++) {
             car[i].igot = ES2.Load<bool>("gotcar" + i.ToString());
        }

            // The whole Global_Stat object is replaced by the saved copy.
            Global_Stat = ES2.Load<Stat>("Stat");
        

        Debug.Log(" Load_Game ");
    }



      
   public void SetPause()
   {

    if (easy.me != null)
{
    // No pause menu is opened once easy.me reports the run finished.
    if (easy.me.isfinish) {
        return;
    }
}


  // Instantiates the "Pause" prefab from a Resources folder.
  GameObject fvr=   Instantiate(Resources.Load<GameObject>("Pause"));

    }

	
}
