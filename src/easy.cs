/*
 * Per-scene game controller reached through easy.me, which Awake sets. It holds the player slots
 * in inpot and the teams. MyStart spawns the car, player, boss and bots with short delays between
 * them and sets ready once the first three are placed. The game ends through Finish, reached by
 * the timer or by perso_dead when the boss's stat shows it dead. Finish sets isfinish, which other
 * scripts read to stop dropping, spawning or following, and after half a second it loads the
 * CanvasEnd prefab from Resources.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class easy : MonoBehaviour, ISerializationCallbackReceiver
{
    /// <summary>
    /// Holds the instance whose Awake ran last.
    /// </summary>
    public static easy  me {
        get;
        private set ;
    }

    

    public float game_speed = 5;

    public List<info> all_info;

   /// <summary>
   /// One slot per player: the Perso in play, its UI widgets and its choices. Other scripts index
   /// inpot with iam or who_win.
   /// </summary>
   [System.Serializable]
    public class control
    {
         public Perso perso;
         public Image icon;
         public Color color;
         public int score;
         public int lvl;

         public int power;
         public int life;
         public int type;

        public string bt_down;
          
         public GameObject cam;  
         public GameObject menu;  
         public Slider slid_life;
         public Slider slid_power;
         public Text txtname;
         public Text txtscore;
         public Text txtpower;
         public Transform Start_Pos;
         public string name;
         public bool play;

         


          public int incar;
          public int inperso;
          public int inweapon;
          public int intank;

          public bool bot;
    }

    [System.Serializable]
    public class Team
    {
        public LayerMask  layerMask;
        public GameObject atk_pos;
        public int score;
        public int money;
        public Text  txt_score;
        public Text  txt_money;

        public Color color;
        public List<GameObject> unit;

    }

   
    public List<control> inpot = new List<control>();    
    
    public List<Team> team = new List<Team>();  

    public GameObject objend;







    public bool auto_start;

    public bool ready;

    public bool check;
    public bool youwin;


    [Header("OPTION")]
    public int invoke_finish;

    [Header("Player")]
    public GameObject player;
     public GameObject iam;
    public GameObject car;
    public info scriptplayer;
    [Header("Boss")]    
    public GameObject boss;
    public info scriptboss;

    public GameObject[] Hide_For_Loading;
    public Vector3[] Brush_Position;

    public AnimationCurve curve;

    public float impact_last_time;
    public Vector3 impact_pos;

    public List<GameObject> Block_can_move;

    public GameObject BorderMap;

    public int nombre_de_joueur;

    public int who_win;

    public int score;

    public int combo;

    public Transform hit_pos;

    public bool hitscreen;
    [Header("Control")]
    public float drag_x;




    public void OnBeforeSerialize()
    {
            // Runs only when inpot is empty, so a fresh component gets four colored slots and two
            // teams. The teams are not added if inpot already has entries.
            if(inpot.Count==0)
            {
                inpot.Add(new control());
                inpot.Add(new control());
                inpot.Add(new control());
                inpot.Add(new control());
                inpot[0].color = Color.red;
                inpot[1].color =  Color.blue;
                inpot[2].color = Color.green;
                inpot[3].color = Color.yellow;

                team.Add(new Team());
                team.Add(new Team());
                team[0].color = Color.red;
                team[1].color = Color.blue;

            }
   }
    private void Awake()
    {
         me = this;
         // Subscribed on every Awake and removed when this instance is destroyed.
         SceneManager.sceneLoaded += OnLevelChange;
        
        

    }

    void OnDestroy()
    {
        // Unsubscribes so a destroyed controller is not called on later scene loads.
        SceneManager.sceneLoaded -= OnLevelChange;
    }

    public void Refresh()
    {

    }

    
    bool start;

    public bool isfinish;

    Uistat[] UIall;
    public Transform[] particule;
    /// <summary>
    /// Moves the shared emitter at index me to pos and emits count particles from every
    /// ParticleSystem under it; me must be a valid index into particule.
    /// </summary>
    public void Draw_Particule( Transform pos,int me , int count = 1)
    {
        particule[me].position = pos.position;
        particule[me].rotation = pos.rotation;
        foreach (var item in particule[me].GetComponentsInChildren<ParticleSystem>())
        {
            item.Emit(count);
        }
    }

    public Tagg create_car;
    public Tagg create_player;
    public Tagg create_boss;

    

    public void OnAfterDeserialize()
    {
    }

    public void OnLevelChange(Scene scene, LoadSceneMode mode)
    {
        if(scene.name=="Menu")
        {
            return;
        }
    }


    public void OnEnable()
    {
        
    }
    public void Start()
    {
        StartCoroutine("MyStart");
    }
        
     IEnumerator MyStart()
     {
        
        yield return new WaitForSeconds(0.5f);
        // Created only when none is assigned; DontDestroyOnLoad keeps it alive across scene loads.
        if(hit_pos==null)
        {
            hit_pos = new GameObject().transform;
            hit_pos.name = "HIT_POS";
            DontDestroyOnLoad(hit_pos);
        }
        // 0 means no time limit; a value of 90 ends the round after 90 seconds.
        if(invoke_finish!=0)
        Invoke("Finish",invoke_finish);
        
        // Each spawn is skipped when its Tagg is erase. The car goes first, the player after a
        // frame and the boss 0.05 seconds later.
        if(create_car!=Tagg.erase)
            Create_car();
        yield return new WaitForEndOfFrame();
       if(create_player!=Tagg.erase)
            Create_Perso(0);
        
        yield return new WaitForSeconds(0.05f);
       if(create_boss!=Tagg.erase)
            Create_Boss();
        yield return new WaitForSeconds(0.05f);
       yield return new WaitForSeconds(0.15f);
        ready = true;
        
            
       // Bots are requested 0.01 seconds apart, bot_nombre in all, after ready is set.
       for (int i = 0; i < bot_nombre; i++)
       {
            yield return new WaitForSeconds(0.01f);
           Invoke("create_bot",0);
       }

       yield return new WaitForSeconds(1);

    }

    public void Create_car()
        {
            // Spawn points are objects tagged with the Tagg's name. The index by level is
            // overwritten, so the first one found is used, and at least one must exist.
            var car_pos = GameObject.FindGameObjectsWithTag(create_car.ToString());
            var pos = car_pos[manage.me.inlevel%car_pos.Length];
            pos = car_pos[0];
            var ipot = Instantiate(manage.me.car[manage.me.incar].iam,pos.transform.position,pos.transform.rotation);
            ipot.SetActive(true);
            car = ipot;
            iam = ipot;
            ipot.name = "Car";
            
        }



    public void Create_Perso( int iam_int)
    {
        var per_pos = GameObject.FindGameObjectsWithTag(create_player.ToString());
        // Chooses a spawn point by level: with 3 tagged points, inlevel 4 uses index 1.
        var pos = per_pos[manage.me.inlevel%per_pos.Length];
        var ipot = Instantiate(manage.me.perso[manage.me.inperso].iam,pos.transform.position,pos.transform.rotation);
        ipot.SetActive(true);
        // When the prefab has an info in its children, that object becomes player and iam and is
        // set to end the game on death; otherwise the root object is used.
        if(ipot.GetComponentInChildren<info>()!=null)
            {
                ipot.GetComponentInChildren<info>().iam = iam_int;
                scriptplayer = ipot.GetComponentInChildren<info>();
                iam = scriptplayer.gameObject;
                player = scriptplayer.gameObject;
                scriptplayer.end_on_dead = true;
            }
            else
            {
                iam = ipot.gameObject;
                player = ipot.gameObject;
            }
        // Each message reaches every component under the new object that has the method;
        // DontRequireReceiver avoids errors where none does.
        ipot.BroadcastMessage("Set_bot",false,SendMessageOptions.DontRequireReceiver);
        ipot.BroadcastMessage("Set_boss",false,SendMessageOptions.DontRequireReceiver);
        ipot.BroadcastMessage("Set_iam",iam_int,SendMessageOptions.DontRequireReceiver);
        ipot.name = "Perso";
    }

    int count_boss ;
    public void Create_Boss()
    {
        count_boss++;
        var pos = GameObject.FindGameObjectsWithTag(create_boss.ToString());
        var enemy = pos[UnityEngine.Random.Range(0, pos.Length)];
        // The random pick is replaced, so the first tagged point is used.
        enemy = pos[0];
        int next = (manage.me.inperso+1) % manage.me.perso.Count;
        next = manage.me.inperso %  manage.me.perso.Count;


        // Only this value of next is used: inlevel 2 with 5 characters picks index 3, and the last
        // level wraps to 0.
        next = (manage.me.inlevel+1) % manage.me.perso.Count;

        var choice =manage.me.perso[next].iam;
        var ipot = Instantiate(choice,enemy.transform.position,enemy.transform.rotation);

        ipot.SetActive(true);
        if(ipot.GetComponentInChildren<info>()!=null)
            {
                scriptboss = ipot.GetComponentInChildren<info>();
                boss = scriptboss.gameObject ;
            }
            else
            {
                boss = ipot.gameObject;
            }
        ipot.name = "Boss";
        ipot.BroadcastMessage("Set_bot",   true , SendMessageOptions.DontRequireReceiver);
        ipot.BroadcastMessage("Set_boss",  true , SendMessageOptions.DontRequireReceiver);
        // count_boss numbers each boss from 1 in order of creation.
        ipot.BroadcastMessage("Set_iam",   count_boss ,SendMessageOptions.DontRequireReceiver);
        ipot.BroadcastMessage("Set_team",    1 ,SendMessageOptions.DontRequireReceiver);
        
    }

    [Header("Bot")]
    public Tagg  create_botag ;
    public bool Repop;

    public GameObject[] bot;


    public int bot_nombre;
    public void create_bot()
    {
        Debug.Log("Create_Bot");
        var pos = GameObject.FindGameObjectsWithTag(create_botag.ToString());
        // No bot spawns once the game is finished, even for calls already queued by MyStart.
        if(isfinish) return;
        var enemy = pos[UnityEngine.Random.Range(0, pos.Length)];
        var choice =this.bot[UnityEngine.Random.Range(0,this.bot.Length)];
        var ipot = Instantiate(choice,enemy.transform.position,enemy.transform.rotation);
        ipot.SetActive(true);
        ipot.BroadcastMessage("Set_bot",   true , SendMessageOptions.DontRequireReceiver);
        // Bots get the current boss count as iam. Then, if info sits on the root object, its iam
        // is forced to 0 and bot is set.
        ipot.BroadcastMessage("Set_iam",   count_boss ,SendMessageOptions.DontRequireReceiver);
        ipot.BroadcastMessage("Set_team",    1 ,SendMessageOptions.DontRequireReceiver);
        if(ipot.GetComponent<info>()!=null)
        {
            ipot.GetComponent<info>().bot = true;
            ipot.GetComponent<info>().iam = 0;
            
        }
    }

    public GameObject obj_select;

    public void perso_dead()
    {
        // The round is won only when the boss exists, has a Perso and its stat reports dead; any
        // other death does nothing here.
        if(boss!=null && boss.GetComponent<Perso>()!=null && boss.GetComponent<Perso>().stat.dead)
        {
            youwin = true;
            Finish();
        }
    }


    public void Finish()
    {

        // isfinish makes Finish run only once, whether the timer or perso_dead calls it.
        if(!isfinish)
        {
            Debug.Log("Is Finish");
            StartCoroutine("after_end");

            isfinish = true;
        }

        
    }
    
    public IEnumerator after_end()
    {
        yield return new WaitForSeconds(0.5f);
        // The end screen is loaded by name from a Resources folder half a second after the round
        // ends.
        var toto = (GameObject)Instantiate(Resources.Load("CanvasEnd"));
        toto.SetActive(true);
    }

    

    void Update ()
	{
        if(UIall!=null)
        foreach (var item in UIall)
        {
            // Null entries are skipped.
            if(item!=null)
                item.Refresh();
        }

        
    
    }

    
    
}
