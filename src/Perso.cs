/*
 * Drives one character, either player-controlled through ETCInput axes or bot-controlled through
 * timed Invoke loops, and handles its movement, jumping, boosting, damage, death and respawn. Each
 * FixedUpdate gathers input (GetInput or BotInput), then ProcessInput moves the
 * CharacterController, Set_Meca feeds measured speed to the Animator, and Go_Jump updates vertical
 * velocity for the next move. Damage flows from an attacker into takedmg, which updates both
 * characters' counters and calls check_if_life, which either schedules Revive or tears the
 * character down. The character can also carry boxes, throw grenades and ride a vehicle picked up
 * as a Tank bonus. State is shared through the manage.me, easy.me and Sonman.me singletons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class Perso : MonoBehaviour, Itake<Perso,float>
{

	public int iam;
	public int team;
	public bool bot;
	public List<Skill> skill = new List<Skill>();
	/// <summary>
	/// Horizontal distance threshold used by BotInput: beyond it a bot approaches its target,
	/// within it the bot stops or backs away. bot_random rerolls it between 2 and 6, and it is set
	/// to 0 while chasing a bonus.
	/// </summary>
	public float aggro=2;
	/// <summary>
	/// x is the current speed, y the top speed and z the acceleration per second. ProcessInput
	/// moves x toward y while there is input and toward 0 otherwise; with z = 15 and a 0.02 s step,
	/// x changes by 0.3 per step, so going from 3 to 5 takes 7 steps.
	/// </summary>
	public  Vector3 moveSpeed =  new Vector3(3,5,15) ;
	/// <summary>
	/// Acts as a divisor: RotateTowards turns at most deltaTime / speed_rotation radians per call,
	/// so a larger value turns slower (5 at 0.02 s gives 0.004 rad per call).
	/// </summary>
	public float speed_rotation = 5.0f;
	public Transform target;
	/// <summary>
	/// Knockback pushes added by do_Skill; ProcessInput sums them into each move, shrinks each one
	/// and drops it once it reaches zero.
	/// </summary>
	public List<Vector3> other_force = new List<Vector3>();
	public float Gravity =9.6f;
	public Stat stat;
	public Make_Action On_dead;
	public Make_Action On_hit;
	[System.NonSerialized]
	public Animator meca;
	/// <summary>
	/// -1 means no countdown. In Cooperation mode Update adds 1 per frame from 0, and the weapon is
	/// released when the count reaches 1000.
	/// </summary>
	public int time_weapon=-1;
	public bool focus;
	CharacterController cc;
	/// <summary>
	/// Filled by Calcul_dmg with the damage this character deals; calcul_dps reads it.
	/// </summary>
	public List<dps_class> dps_list = new List<dps_class>();


	/// <summary>
	/// Desired move direction: written by GetInput or BotInput and consumed by ProcessInput.
	/// </summary>
	Vector3 moveVector;
	/// <summary>
	/// Direction Rotate turns toward.
	/// </summary>
	Vector3 rotaVector;


	public GameObject obj_skill;
	public GameObject gun;

	[Header("INFO")]
	public Collider hit_ground;
	public Collider hit_Forward;

	/// <summary>
	/// last_pos, calcul_velocity and Magnitude hold the speed measured in Set_Meca from the change
	/// in position; bot_jump reads calcul_velocity.
	/// </summary>
	Vector3 last_pos;
	Vector3 calcul_velocity;
	float Magnitude;

	[System.Serializable]
	public class Stat
	{
		
		public bool invu;
		public bool dead;
		[Header("INFO")]
		public float dps;
		public int count_dead;
		public int count_kill;
		public int count_done_dmg;
		public int count_take_dmg;
		public float life =100;
		public float mana =100;

		public int atk=1;

	}
	[System.Serializable]
	public class Make_Action
	{
		public GameObject Obj;
		public UnityEvent Event;
		public int score;
		public Skill skill;
		public Sonnore son;
		public AudioSource son_base;
		/// <summary>
		/// A negative value makes check_if_life deactivate the object on permanent death.
		/// </summary>
		public float desactive_after=-1;
		/// <summary>
		/// check_if_life schedules Revive after this many seconds whenever the value is not 0, so
		/// the default -1 also takes the respawn branch; only exactly 0 selects permanent death.
		/// </summary>
		public float respawn_after=-1;

	}
	[System.Serializable]
	public class Jump
	{
		public bool go_jump;
		public bool can_jump;
		public GameObject  obj_Jump;
		public float Jump_Power = 17f;
		public float velocity_vertical;
		public bool last_ground;
		public bool wait_for_jump;

		public Sonnore son;
	}
	[System.Serializable]
	public class Drop
	{
		public GameObject  obj;
		public Sonnore son;
		public int count = 3;
		public float force_up = 3f;
		public float force_forward = 6f;
	}
	[System.Serializable]
	public class Take
	{
		public GameObject  obj;
		public Transform pos;
		public Sonnore son;
		public float force_up = 3f;
		public float force_forward = 6f;
	}
	[System.Serializable]
	public class dps_class
	{
	public float timed;
	public float dmg ;		
	}
	[System.Serializable]
	public class Boost
	{
	public GameObject  obj_Boost;
	public ParticleSystem boost_particle;
	/// <summary>
	/// x is the forward push currently applied, y the push set by Set_Boost and z how fast x decays
	/// per second. With (0,5,5) a boost pushes 5 and fades to 0 in one second.
	/// </summary>
	public Vector3 force = new Vector3(0,5,5);
	public bool go_boost = true;
	public bool can_boost = true;
	public Sonnore son = Sonnore.boost;
	}
	public Jump jump;
	public Boost boost;
	public Drop drop;

	public Take take;

	public bool debug;

	public Perso last_perso_hit;
	public bool boss;
	public GameObject special_weapon;
	public bool bot_def;

	/// <summary>
	/// Plays skill i. For an attack skill, a Perso directly ahead (from Check_forward) takes damage
	/// with no bonus and gets a push. The push is the unnormalised offset from this character to
	/// the target, scaled by Add_Force.x, so it grows with distance: 2 units apart with Add_Force
	/// (3,4) gives a horizontal length of 6 plus 4 upward.
	/// </summary>
	public void do_Skill(int i)
	{
		skill[i].Action();

		if(skill[i].atk&&hit_Forward!=null&&hit_Forward.transform.GetComponent<Perso>()!=null)
		{
        Perso p = hit_Forward.transform.GetComponent<Perso>();
		p.takedmg(this,0);

		Vector3 new_force =  p.transform.position - transform.position;
		new_force*=	skill[i].Add_Force.x;
		new_force.y +=  skill[i].Add_Force.y;
		p.other_force.Add(new_force);
		}
		
	}
	public List<Collider> hitColliders;
	public bool igot_aggro;
	public LayerMask layer_players;
	public bool fire;
	public bool secondary;
	public LayerMask layer;
	/// <summary>
	/// Picks up the nearest box tagged "Box" within 3 units, unless already in a vehicle. The box
	/// becomes a kinematic trigger and loses its tag so nobody else grabs it; LateUpdate then pins
	/// it to take.pos.
	/// </summary>
	public void TakeIt()
	{
		 if(Car!=null){return;}

		 List<GameObject> boxes = GameObject.FindGameObjectsWithTag("Box").ToList();
		 // The box under the character's feet is excluded so it does not pick up what it stands
		 // on.
		 if(hit_ground != null)
		 if(boxes.Contains(hit_ground.gameObject)){
		 boxes.Remove(hit_ground.gameObject);
		 }
		 
		if(boxes.Count!=0)
		{
		GameObject closer = Helpme.proche(boxes,transform.position);


		  if( Vector3.Distance(transform.position,closer.transform.position)<3.0f ){
		take.obj = closer;
		if(debug){Debug.Log("TakeIt ");}
		if (easy.me.Block_can_move.Contains(take.obj))
        {
        easy.me.Block_can_move.Remove(take.obj);
        }
		take.obj.transform.SetParent(null);
		Sonman.me.play_sound(take.son,transform.position);
		take.obj.tag="Untagged";
		Rigidbody rb = take.obj.GetComponentInChildren<Rigidbody>() ;
    	rb.useGravity  = false;
    	rb.isKinematic = true;
    	rb.mass=5f;
    	rb.drag= 0;
    	rb.angularDrag = 0.05f;
    	rb.velocity =Vector3.zero;
    	rb.angularVelocity =Vector3.zero;
    	take.obj.GetComponentInChildren<Collider>().isTrigger=true;
		}
		}
	}
	/// <summary>
	/// Releases the carried box: physics comes back on, it is thrown forward as a velocity change
	/// and gets its "Box" tag back. Collision with the carrier is ignored for 1.5 s via After_Drop
	/// so the box, which starts inside the character, is not pushed back at once.
	/// </summary>
	public void Drop_Box()
	{
     if(take.obj!=null)
	 {
	 Physics.IgnoreCollision(gameObject.GetComponent<Collider>(),take.obj.GetComponentInChildren<Collider>(),true);
	 StartCoroutine("After_Drop",take.obj.GetComponentInChildren<Collider>() );
     Rigidbody rb = take.obj.GetComponent<Rigidbody>() ;
	 Sonman.me.play_sound(take.son,transform.position);
     rb.useGravity  = true;
     rb.isKinematic = false;
	 rb.AddForce(transform.forward*take.force_forward,ForceMode.VelocityChange);
	 take.obj.tag="Box";
     take.obj.GetComponentInChildren<Collider>().isTrigger=false;
	 take.obj=null;
	 }
	}
	/// <summary>
	/// Restores collision between this character and the dropped box; the null check covers a box
	/// destroyed during the wait.
	/// </summary>
	IEnumerator After_Drop(Collider b ){
    yield return new WaitForSeconds(1.5f);
	if(b!=null){
	Physics.IgnoreCollision(gameObject.GetComponent<Collider>(),b,false );
	}
    
}
	/// <summary>
	/// Throws one grenade if any remain. The count goes down by one, and 3 s later Rechage_grenade
	/// sets it to 1 rather than back to its starting value: starting at 3, a throw leaves 2, which
	/// becomes 1 after 3 s. The grenade spawns 0.75 up and 0.5 forward, ignores this character's
	/// controller and is handed this Perso through its pp field.
	/// </summary>
	public void Lance_Grenade()
	{
	 if(drop.obj!=null)
	 {
		if(drop.count ==0){
		return;
		}
		drop.count--;
		GameObject br =Instantiate(drop.obj,transform.position+transform.up*.75f+transform.forward*.5f , transform.rotation);
	    Sonman.me.play_sound(drop.son,transform.position);
		Invoke("Rechage_grenade",3); 
		if(br.GetComponent<Collider>()!=null){
		Physics.IgnoreCollision(cc, br.GetComponent<Collider>());
		}

		if(br.GetComponent<Rigidbody>()!=null)
		{ 
		Rigidbody g = br.GetComponent<Rigidbody>();
		g.velocity =Vector3.zero;
        g.angularVelocity=Vector3.zero;
		g.AddForce(transform.forward*drop.force_forward+transform.up*drop.force_up,ForceMode.VelocityChange);

		}
 		
 
		 if(br.GetComponent<Greenade>()!=null)
		 {
		    Greenade re = br.GetComponent<Greenade>();
		    re.pp = this;
		 }
	 }
	}
	public void Rechage_grenade()
		{
            drop.count =1;
		}
	/// <summary>
	/// On the ground, vertical velocity is held at -Gravity*deltaTime to keep the controller
	/// grounded. A pending go_jump is used only while grounded, so a request made in the air stays
	/// set and fires on landing. In the air, gravity is subtracted each call. ProcessInput later
	/// multiplies this velocity by 3, so Jump_Power 17 moves up at 51 units/s at first.
	/// </summary>
	public void Go_Jump()
	{
		if(cc!=null){
			

			if(cc.isGrounded){
			 jump.velocity_vertical=-Gravity * Time.deltaTime;

			 if(!jump.wait_for_jump&&jump.go_jump){
			 jump.go_jump=false;
			 // Without this flag, the grounded reset further down would overwrite Jump_Power in
			 // the same call; After_Jump clears it 0.25 s later.
			 jump.wait_for_jump=true;

			 Invoke("After_Jump",.25f);

			 
			 
			 jump.velocity_vertical= jump.Jump_Power;
			 Sonman.me.play_sound(jump.son,transform.position);
			 if(jump.obj_Jump!=null)
			 {
			 GameObject go=Instantiate(jump.obj_Jump,transform.position,transform.rotation) ;
			 Destroy(go,5);

			 }

			 meca.SetTrigger("Jump");
	 
			 }
    		}
    		else
    		{
    		jump.velocity_vertical -= Gravity * Time.deltaTime;	
			}
		}

		if(cc!=null)
		{
		if(cc.isGrounded&&!jump.wait_for_jump){
		jump.velocity_vertical=-Gravity * Time.deltaTime;	
		}
		jump.last_ground=cc.isGrounded;
		}
	}
	public void After_Jump()
	{
	 jump.wait_for_jump =false;
	}
	/// <summary>
	/// Turns the forward direction toward rotaVector, kept horizontal. When the result is zero the
	/// rotation is left alone so LookRotation is never given a zero vector.
	/// </summary>
	public void Rotate()
	{

		Vector3 target = rotaVector;
		Vector3 direction = transform.forward;

		direction = Vector3.RotateTowards(direction,target, Time.deltaTime * (1/speed_rotation),1);
		direction.y = 0;

		if (direction != Vector3.zero) { 
		transform.rotation =Quaternion.LookRotation(direction); 
		}
	}
	public void Set_bot(bool bo)
	{
	this.bot = bo;
	}
	public void Set_boss(bool bo)
	{
	this.boss = bo;
	}
	public void	Set_team(int i)
	{
	this.team = i;
	}
	public void	Set_iam(int i)
	{
	this.iam = i;
	}
	
	// Use this for initialization
	 void Awake () {

	cc = GetComponent<CharacterController>();	
	meca = GetComponentInChildren<Animator>();

	}
	public void setup_Joystick()
	{



	}
	public void setup_keybaord()
	{

	}
	// Use this for initialization
	void Start () {

	if(bot)	{
		// OnEnable has already started these when bot was set before it; they are started once.
		CancelInvoke("bot_atk");
		CancelInvoke("bot_change");
		CancelInvoke("bot_jump");
		CancelInvoke("bot_random");
		InvokeRepeating("bot_atk",1,1);
		InvokeRepeating("bot_change",3,3);
		Invoke("bot_jump",UnityEngine.Random.Range(1.5f,5));
		Invoke("bot_random",UnityEngine.Random.Range(1,2));
    }

		
	 if(obj_skill!=null)
	 {
	// The skill object is instantiated as a child so that it follows the character.
	GameObject go =Instantiate(obj_skill,transform.position ,transform.rotation,transform) ;
	go.SetActive(true);
	 }

	// Weapons are attached to humanoid hand bones from the child Animator. In Cooperation mode,
	// non-boss characters get a weapon at start.
	if(boss==false)
	{
		
		if(manage.me.opt_mode == Mode_de_jeu.Cooperation){change_weapon();}
		if(special_weapon!=null)
		{
		GameObject back = meca.GetBoneTransform(HumanBodyBones.LeftHand).gameObject;
		GameObject p = Instantiate(special_weapon,back.transform.localPosition, Quaternion.identity);
		p.transform.parent = back.transform;
		p.transform.localPosition =  Vector3.zero;

		}
	}



	 // A boss scales with the number of other Perso found. For example, three others on Normal
	 // give life 4500 and atk 5.
	 if(boss){
	 iam=4;
	 team =1;
	 int count = FindObjectsOfType<Perso>().Length-1;
	 if(manage.me.opt_difficulty == Mode_difficity.Facile){
	 stat.life = 750 * count;
     stat.atk = 1+count;
     }
	 else
	if(manage.me.opt_difficulty == Mode_difficity.Normal){
	 stat.life = 1500 * count;
     stat.atk = 2+count;
     }	
	 else
	if(manage.me.opt_difficulty == Mode_difficity.Difficile){
	 stat.life = 3000 * count;
     stat.atk = 3+count;
     }
 
	 
	 
	 }

	 // target ends up null, so a bot picks a real target through BotInput or Get_Target.
	 target = this.transform;
	 Create_Target();
	 target = null;
	}
	/// <summary>
	/// Runs the per-frame weapon countdown, refreshes the ground and forward probes, decides bot
	/// firing, and respawns a character that falls below y = -5.
	/// </summary>
	public void Update()
	{
	    if(manage.me.opt_mode == Mode_de_jeu.Cooperation)
	    {
		   if(time_weapon!=-1){
	       time_weapon++ ;
	       if(time_weapon==1000){
		   Destroy_weapon();
		   }
		  }
		}
		Check_ground();
		Check_forward();


		if(bot)
		{
		     // Bosses fire constantly; other bots fire only while something is within 2.5 units
		     // ahead.
		     if(boss)
		     {
		     fire=true;    
		     }
		     else{
				 if(hit_Forward!=null)
		   {
		   fire=true;
		   }
		   else
		   {
		   fire=false;
		   }
		   }
		}
		if(transform.position.y < -5)
		{
		// Falling out costs 10 life through Replace.
		Replace();
		
		}
	}
	/// <summary>
	/// Sends "letsgo" to the held weapon and stops the countdown; the gun reference itself is kept.
	/// </summary>
	public void Destroy_weapon()
	{
	         if(gun!=null){
		     gun.BroadcastMessage("letsgo",SendMessageOptions.DontRequireReceiver);
		     time_weapon=-1;
		     }
	}
	/// <summary>
	/// Replaces the held weapon. A human uses the index stored in easy.me.inpot[iam].inweapon; a
	/// bot rolls a random index into manage.me.weapon and stores it there. The prefab is parented
	/// to the right-hand bone, and its local position and rotation are then zeroed.
	/// </summary>
	private  void change_weapon()
	{
		if(gun!=null){
		gun.BroadcastMessage("letsgo",SendMessageOptions.DontRequireReceiver);	
		}
		time_weapon=0;
		int a = easy.me.inpot[iam].inweapon;
          
		if(bot){
			a = UnityEngine.Random.Range(0,manage.me.weapon.Count)	;
			
			easy.me.inpot[iam].inweapon=a;
		}
		
		GameObject b =manage.me.weapon[a].iam	 ;
		GameObject back = meca.GetBoneTransform(HumanBodyBones.RightHand).gameObject;
		gun = Instantiate(b,back.transform.localPosition, Quaternion.identity);
	    gun.transform.parent = back.transform;
	    gun.transform.localEulerAngles = Vector3.zero + new Vector3(0,0,0);
	    gun.transform.localPosition =  Vector3.zero;


	}
	/// <summary>
	/// Runs every 3 s from the bot loops to re-pick a target.
	/// </summary>
	void bot_change()
	{
		Get_Target();
	}
	/// <summary>
	/// Reschedules itself every 1.5–5 s and requests a jump when blocked ahead or when measured
	/// speed is under 1.
	/// </summary>
	void bot_jump()
	{
		Invoke("bot_jump",UnityEngine.Random.Range(1.5f,5));
       if(hit_Forward!=null||calcul_velocity.magnitude<1)
		jump.go_jump = true;
		
		
	}
	void bot_box()
	{
       if(take.obj!=null){
	 
       Drop_Box();
       }

		
	}
	/// <summary>
	/// Reschedules itself every 1–2 s and rolls independent integer chances in 0–99. "&gt; 75"
	/// flips bot_def 24% of the time, "&gt; 80" tries a pickup 19%, "&gt; 85" sets secondary 14%,
	/// "&gt; 40" throws a grenade 59% (if any remain) and "&gt; 77" boosts 22%.
	/// </summary>
	void bot_random(){
		Invoke("bot_random",UnityEngine.Random.Range(1f,2f));
		Debug.Log("bot_random");
		if(boss==false){
		secondary = false;
		} 
		aggro = Random.Range(2f,6f);
		if(Random.Range(0,100)> 75){
		bot_def = !bot_def;
		}
		
		if(take.obj == null && Random.Range(0,100)> 80 ){
		TakeIt();
		Invoke("bot_box",Random.Range(0.5f,1.5f));
		}
		if(Random.Range(0,100)> 85  &&boss==false ){
		secondary=true;	
		} 
		if(drop.count !=0 && Random.Range(0,100)> 40 ){
		Lance_Grenade();	
		} 
		if(Random.Range(0,100)> 77 ){
		Set_Boost();	
		}
		
	}
	/// <summary>
	/// Sets the animator bool "atka" when a live bot has a Perso ahead; it is not cleared here.
	/// </summary>
	void bot_atk()
	{
		
		
		
       
		if(stat.dead==false && hit_Forward!=null &&hit_Forward.GetComponent<Perso>()!=null){
        meca.SetBool("atka",true);
		}
       


		 
	}
	/// <summary>
	/// Restores collision with a carried box and cancels every Invoke and coroutine, including the
	/// bot loops and Out_Car, so OnEnable must restart them.
	/// </summary>
	void OnDisable()
	{
		if(take.obj!=null && gameObject.GetComponent<Collider>()!=null &&take.obj.GetComponentInChildren<Collider>()!=null)
			 Physics.IgnoreCollision(gameObject.GetComponent<Collider>(),take.obj.GetComponentInChildren<Collider>(),false);
		CancelInvoke();
		StopAllCoroutines();
	}
    /// <summary>
    /// Re-arms the grenade recharge and clears invulnerability. It also starts Out_Car with a 3 s
    /// delay, which ejects the character from any vehicle it still holds when re-enabled.
    /// </summary>
    void OnEnable()
    {
    
      Invoke("Rechage_grenade",3);
      Invoke("after_hit",.01f);
      StartCoroutine("Out_Car",3f);
	  if(bot)	{

		InvokeRepeating("bot_atk",1,1);
		InvokeRepeating("bot_change",3,3);
		Invoke("bot_jump",UnityEngine.Random.Range(1.5f,5));

		Invoke("bot_random",UnityEngine.Random.Range(1,2));
     }
    }
	/// <summary>
	/// Bot steering. The distance to the target ignores height. Beyond aggro the bot closes in
	/// unless bot_def is set, in which case moveVector keeps its previous value; within aggro it
	/// backs away when bot_def is set and stops otherwise. The Lerp factor is 15*fixedDeltaTime,
	/// 0.3 at a 0.02 s step.
	/// </summary>
	void BotInput()
	{
	
		if(stat.dead ==true){
			
			return;
		
		}

		if(gun == null && !boss && (target == null || target.GetComponent<Bonus>() == null))
		{
         // An unarmed non-boss bot heads for a random bonus, keeps it while it lasts, and sets
         // aggro to 0 so that it keeps moving until it touches the bonus.
         Bonus[] go = FindObjectsOfType<Bonus>();
		 if(go.Length!=0)
		 {
		  target  = go[UnityEngine.Random.Range(0,go.Length)].transform ;
		  aggro =0;
	     }
		}
		if(target == null )
		{

		   Get_Target();
		}
	
		if(target == null ){

			return;

		}

		Vector3 pos_target =transform.position;
		Vector3 pos_me = target.transform.position;
		pos_target.y =0;
		pos_me.y = 0;
		float dist =Vector3.Distance(pos_target,pos_me)   ;


        // Boss 
		if(boss)
		{

			// A boss uses its secondary attack while nearly stationary (speed under 2).
			if(cc.velocity.magnitude<2){
			secondary = true;
			}
			else
			{
			secondary = false ;	
			}
        }

	Vector3 relativePos = target.transform.position-transform.position;
	float Angle = Vector3.Angle(transform.forward, relativePos)  ;
	float dist2 =  relativePos.magnitude ;

	rotaVector = relativePos;
	 if(dist>aggro)
	 {
	    igot_aggro=true;
	 	if(bot_def == false){
		moveVector=	Vector3.Lerp(moveVector,relativePos,Time.fixedDeltaTime*15);
		}
	 }
	 else
	 {

	  igot_aggro=false;
	   if(bot_def == true){
		moveVector= Vector3.Lerp(moveVector,-relativePos,Time.fixedDeltaTime*15);
		}
		else
		{
		moveVector=Vector3.zero;	
		}
	 }

	Rotate();

	// The ledge check is skipped during the 0.25 s after a jump.
	if(!jump.wait_for_jump)
	Check_forward_ground();


	}
	/// <summary>
	/// Casts 10 units down from 0.5 above the point one moveVector ahead. moveVector is not
	/// normalised here, so the probe distance equals its length. If nothing on the layer is hit,
	/// movement is cancelled so a bot does not walk off an edge.
	/// </summary>
	void Check_forward_ground()
	{
		RaycastHit hit ;

		Vector3 f = transform.position;
		

		if(Physics.Raycast(f+new Vector3(0,.5f,0) + moveVector*1 ,-transform.up, out hit,10 , layer.value))
		{


		}
		else
		{
		moveVector=Vector3.zero;
		}
	}
	
	/// <summary>
	/// A non-boss with no life is refilled to 100, but Replace then takes 10, so it comes back with
	/// 90.
	/// </summary>
	public void Revive()
	{

	stat.dead = false;
	meca.SetBool("dead",false);
	if(stat.life<=0 && boss == false)
	{
	stat.life =100;
	}
	Replace();
	}
	/// <summary>
	/// Sends a living character to a random "Respawn" object and resets motion and firing. Each
	/// call costs 10 life, counts as 10 damage dealt by the last attacker, and can kill through
	/// check_if_life.
	/// </summary>
	public void Replace()
	{
		if(stat.dead ||easy.me.isfinish)
		{
			return;
		}

		
		GameObject[] go = GameObject.FindGameObjectsWithTag("Respawn");
		moveVector = Vector3.zero;
		jump.velocity_vertical=0;
		transform.position =go[UnityEngine.Random.Range(0,go.Length)].transform.position ;

		fire=false;
		secondary=false;
		stat.dead = false;
		meca.Play("idle");
		stat.life-=10;
		stat.count_take_dmg +=10;
		if(last_perso_hit!=null)
		{
		last_perso_hit.stat.count_done_dmg +=10;
		}
        check_if_life();
		

	}
	public void Create_Target()
	{
	}
	/// <summary>
	/// Self-damage is ignored while alive, and all damage is ignored once the game is finished.
	/// invu blocks further hits until after_hit runs 0.01 s later. Damage is the attacker's atk
	/// plus dmg_boost, truncated to int for life and counters: atk 2 with a 0.7 boost removes 2
	/// life. The attacker records the hit through Calcul_dmg.
	/// </summary>
	public void takedmg(Perso opp,float dmg_boost=0 )
	{

		if(opp == this && stat.dead == false || easy.me.isfinish)
		{
			return;
		}
		last_perso_hit = opp;
		Debug.Log("Info takedmg"+gameObject.name);

		
		if(stat.invu==false && stat.dead == false )
		{
		stat.invu = true;
		Invoke("after_hit",.01f);
        Debug.Log(opp.stat.atk+"Info takedmg"+gameObject.name);


		float dmg =opp.stat.atk + dmg_boost;

		opp.stat.count_done_dmg+= (int) dmg;
		stat.count_take_dmg+= (int) dmg;
		opp.Calcul_dmg(dmg);
		stat.life -=(int) dmg;
		manage.me.HautFait.dmg += (int)dmg;


		if(On_hit.Obj!=null)
		{
		GameObject g=Instantiate(On_hit.Obj,transform.position,transform.rotation) ;
		Destroy(g,5);

		}
		On_hit.Event.Invoke();
 
		transform.root.BroadcastMessage("hit",SendMessageOptions.DontRequireReceiver);
        if(meca!=null)
        if(meca.isInitialized)
        {



		int hash = meca.GetCurrentAnimatorStateInfo(0).fullPathHash;
		// The hit trigger is set only when the base layer is not already playing "hit", so
		// repeated hits do not queue it again.
		if (hash != Animator.StringToHash("Base Layer.hit"))
		{
		meca.SetTrigger("hit");
		}
		
        
		

		}

        check_if_life();

		}
	}
	public void after_hit()
	{
	 
	 stat.invu = false;
	}
	/// <summary>
	/// Runs its body once per death, because dead is set first. Unless respawn_after is 0, it only
	/// schedules Revive. Otherwise it detaches and releases the gun and disables every behaviour in
	/// the hierarchy, including this one. It also freezes rigidbodies and removes the NavMeshAgent
	/// and CharacterController, so the body stays as inert scenery.
	/// </summary>
	public void check_if_life()
	{
	if(stat.life <= 0 && stat.dead ==false)
			{

		stat.dead = true;
		stat.count_dead++;
		
		fire=false;
		secondary=false;

		if(last_perso_hit!=null)
		{
		last_perso_hit.stat.count_kill++;
		}
		
		  transform.root.BroadcastMessage("Set_dead",true,SendMessageOptions.DontRequireReceiver);
        if(meca!=null)
        if(meca.isInitialized)
        {


		meca.SetBool("dead",true);

		}

		easy.me.perso_dead();


		On_dead.Event.Invoke();	
		if(On_dead.respawn_after != 0){
		Invoke("Revive",On_dead.respawn_after);
		}
		else
		{

	 if(gun!=null){
	 gun.transform.SetParent(null);
	 gun.BroadcastMessage("letsgo",SendMessageOptions.DontRequireReceiver);	
	 }

		if(On_dead.Obj!=null)
		{
		GameObject g=Instantiate(On_dead.Obj,transform.position,transform.rotation) ;
		Destroy(g,5);

		}
		
		if(On_dead.desactive_after<0){
		gameObject.SetActive(false);
		}

		transform.root.tag = "Untagged" ;
		
		manage.me.HautFait.kill ++;

		if(boss)
		{
		manage.me.HautFait.bosskill++;	
		}
		

		if(gameObject.GetComponentsInChildren<MonoBehaviour>().Length!=0)
		{
		foreach(MonoBehaviour MON in gameObject.GetComponentsInChildren<MonoBehaviour>())
		{
		 if(MON != null)
		 MON.enabled=false;
		}
		}

		foreach(Rigidbody rb in gameObject.GetComponentsInChildren<Rigidbody>()){
		rb.velocity = Vector3.zero;
		rb.angularVelocity = Vector3.zero;
		rb.useGravity = false;
		}

		if(gameObject.GetComponent<NavMeshAgent>()!=null)
		{
		gameObject.GetComponent<NavMeshAgent>().Stop ();
		Destroy(gameObject.GetComponent<NavMeshAgent>());
		}
		if(gameObject.GetComponent<CapsuleCollider>() != null){
        gameObject.GetComponent<CapsuleCollider>().enabled = false;		
		}


	if(gameObject.GetComponent<CharacterController>()!=null){
	Destroy(gameObject.GetComponent<CharacterController>());
	}


		}

			}

	}
	/// <summary>
	/// Casts 5 units down. Unlike Check_forward, a miss keeps the previous hit_ground instead of
	/// clearing it.
	/// </summary>
	public void Check_ground()
	{
        RaycastHit hit ;

		Vector3 f = transform.position;

		if(Physics.Raycast(f,-transform.up, out hit,5 , layer.value))
		{
		
		
		hit_ground = hit.collider;

		}

	}
	/// <summary>
	/// hit_Forward is whatever on the layer lies within 2.5 units ahead at chest height, or null;
	/// firing, jumping and attacks depend on it.
	/// </summary>
	public void Check_forward()
	{
		RaycastHit hit ;
		Vector3 f = transform.position;

		if(Physics.Raycast(f+new Vector3(0,.5f,0) , transform.forward, out hit,2.5f , layer.value))
		{
		
		hit_Forward = hit.collider;

		}
		else
		{
		hit_Forward = null;
		}


	}
	/// <summary>
	/// In Cooperation mode a non-boss targets the boss, and keeps its old target if there is none.
	/// Otherwise it picks a random living Perso other than itself.
	/// </summary>
	public void Get_Target()
	{

		if(manage.me.opt_mode == Mode_de_jeu.Cooperation && !boss)
		{
		if(easy.me.boss!=null)
		target = easy.me.boss.transform;	
		}
		else
		{
		List<GameObject> list = new List<GameObject>();
		Perso[] gos= FindObjectsOfType<Perso>();
		
		if(gos.Length!=0)
		{
        for(int i =0;i<gos.Length;i++)
        {	
        if(gos[i]!=this &&  gos[i].stat.dead ==false)
			{
            list.Add(gos[i].gameObject);	
			}
		}

		if(list.Count!=0)
		target = list.Rand().transform;
		}
		}

	}
	/// <summary>
	/// Drops a target whose Perso has died. The carried box is positioned here, after movement, so
	/// that it follows take.pos without lag.
	/// </summary>
	void LateUpdate()
	{

		if(stat.dead)
		{
			return;
		}
		if(target!=null && target.GetComponentInChildren<Perso>(true)!=null && target.GetComponentInChildren<Perso>(true).stat.dead)
		{
		Get_Target();
		}
		if(take.obj!=null && take.pos!=null){
		take.obj.transform.position = take.pos.transform.position ;
		take.obj.transform.rotation = take.pos.transform.rotation ;
		}


	}
    /// <summary>
    /// The order matters: input fills moveVector, ProcessInput moves using last step's vertical
    /// velocity, and Go_Jump then prepares the next one. Only players turn here; bots turn inside
    /// BotInput.
    /// </summary>
    void FixedUpdate () {

		if(stat.dead)
		{
			return;
		}

	    if(bot == false){
		GetInput();
		calcul_dps();
       	}
		else
		{
		
		BotInput();
		
		}

		ProcessInput();
		if(bot==false){
		Rotate();
		}
		Set_Meca();
      	Go_Jump();

	}
	/// <summary>
	/// Logs one dealt hit with its time, floored to a whole number, and returns the floored value.
	/// </summary>
	public float Calcul_dmg(float dmg)
	{
	dmg =Mathf.Floor(dmg);	
	dps_class c = new dps_class() ;
	c.timed =Time.time ;
	c.dmg = dmg ;
	dps_list.Add(c);

	return dmg ;
	}
	/// <summary>
	/// Sums the damage logged in the last second: hits of 3 at t = 9.5 and 2 at t = 8.9 give dps 3
	/// at t = 10.
	/// </summary>
	public void calcul_dps()
	{
	int nb = dps_list.Count;
	float Atk=0;
	if(nb==0)
	{

	stat.dps =0;
	return ;
	}
	else
	{
	for(int i =0;i<dps_list.Count;i++)
	{
	
	if(dps_list[i].timed>= Time.time-1)
	{
	Atk+=dps_list[i].dmg;
	}

	}
	stat.dps = Mathf.Floor(Atk);
	}

	
	}
	/// <summary>
	/// Mounts the Car bonus. It is snapped to and parented under the character, and its positions
	/// are set over the following frames. Life is refilled to 100, the character's Animator is
	/// swapped for the car's, and the car's behaviours are enabled.
	/// </summary>
	public IEnumerator Enter_Car(){
      Car.transform.position = transform.position ;
	  Car.transform.rotation = transform.rotation ;
	  Car.transform.SetParent(transform);
	  Drop_Box();

	  yield return new WaitForSeconds(0);
      stat.life =100;

	  Car.transform.localPosition = Vector3.zero ;
      Car.transform.localRotation = Quaternion.identity ;
	  yield return new WaitForSeconds(0);

	  Car.transform.localPosition = transform.up*-1 ;
	  meca.transform.localPosition =transform.up *.5f ;
	  meca_perso = meca ;
	  meca.enabled = false;
      meca = Car.GetComponentInChildren<Animator>();
	  foreach( MonoBehaviour mon in Car.GetComponentsInChildren<MonoBehaviour>(true))
	  {
	  mon.enabled =true;

	  }
	  

          
	 // Out_Car is a coroutine: the 3-second one started in OnEnable is stopped so that it cannot
	 // end the ride early.
	 StopCoroutine("Out_Car");
	 StartCoroutine("Out_Car",10f );
	 
	}
	public GameObject Car;
	public Animator meca_perso;
	/// <summary>
	/// After the wait, gives the character its Animator back, sends "letsgo" to the car and
	/// destroys it. Once destroyed, Car compares equal to null under Unity's object equality, so
	/// the character counts as on foot again.
	/// </summary>
	public IEnumerator Out_Car(float wait)
	{
	yield return new WaitForSeconds(wait);
	if(Car!=null){
	meca = meca_perso ;
	meca.enabled = true;
	Car.BroadcastMessage("letsgo",SendMessageOptions.DontRequireReceiver);
	}


	yield return new WaitForSeconds(0);

	if(Car!=null){
	meca.transform.localPosition =transform.up *-1 ;
	}
	yield return new WaitForSeconds(0);
	
	 if(Car!=null){
	 Destroy(Car);
	}
	}
    /// <summary>
    /// Bosses ignore bonuses. A Tank bonus becomes the ridden vehicle when none is held: its
    /// physics and Bonus components are removed so it only follows the character. Any other bonus
    /// is triggered and gives a random weapon when not in a vehicle.
    /// </summary>
    void OnControllerColliderHit (ControllerColliderHit hit )
    {
	
	if(boss)
	{
	return ;	
	}

	if(hit.gameObject.GetComponent<Bonus>())
	{
		Bonus b = hit.gameObject.GetComponent<Bonus>();

       	if(b.Tank)
		{
		Debug.Log("HIT TANK");
		if(Car == null)
		{
		Destroy_weapon();
		easy.me.inpot[iam].intank = b.weapon ;
        	Car = b.gameObject;
		StartCoroutine("Enter_Car");
		Destroy(b.GetComponent<Rigidbody>());
		Destroy(b.GetComponent<BoxCollider>());
		Destroy(b.GetComponent<Bonus>());
		}
		
		}
		else
		{
		b.OnHit();
		if(Car==null)
		{
		easy.me.inpot[iam].inweapon = Random.Range(0,manage.me.weapon.Count);
		change_weapon();	
		}
		}
	}
	

    }
    /// <summary>
    /// Measures speed from the change in position; from FixedUpdate, deltaTime is the fixed step,
    /// so moving 0.1 in 0.02 s gives 5. The "magnitude" parameter eases toward it by 35*deltaTime,
    /// 0.7 per step.
    /// </summary>
    void Set_Meca()
    {

		calcul_velocity = (transform.position - last_pos) / Time.deltaTime;
		Magnitude =calcul_velocity.magnitude;
		last_pos = transform.position;
	


		meca.SetFloat("magnitude",Mathf.Lerp(meca.GetFloat("magnitude"),Magnitude,Time.deltaTime*35) );

    }

	/// <summary>
	/// Raw stick values in the x/z plane; ProcessInput turns them relative to the camera.
	/// </summary>
	void GetInput () {

	moveVector.x = ETCInput.GetAxis("Horizontal");
	moveVector.z = ETCInput.GetAxis("Vertical");

	meca.SetFloat("Horizontal",moveVector.x);
	meca.SetFloat("Vertical",moveVector.z);




	}
	/// <summary>
	/// Works only while go_boost is set. It starts the forward push at boost.force.y, and
	/// ProcessInput decays it and re-arms go_boost.
	/// </summary>
	public void Set_Boost()
	{
	
		if(boost.can_boost &&boost.go_boost){
		boost.go_boost=false ;
		if(boost.obj_Boost!=null)
		{
		GameObject go=Instantiate(boost.obj_Boost,transform.position,transform.rotation,transform) ;
		Destroy(go,5);

		}
		

		boost.force.x = boost.force.y;

		if(boost.boost_particle!=null)
		{
		boost.boost_particle.Emit(3);
		}

		     Sonman.me.play_sound(boost.son,transform.position);

		}



	}
	void ProcessInput () {
		
	

		if(moveVector != Vector3.zero && bot == false){

			// Camera pitch tilts the vector, but y is zeroed below and the vector is then
			// normalised, so only the horizontal direction counts.
			moveVector = Camera.main.transform.rotation * moveVector;
			rotaVector=moveVector;

		}
		
		if(focus && target!=null )
		{
			Vector3 relativePos = target.transform.position-transform.position;
			rotaVector=relativePos;

		}

		moveVector.y = 0;

		if(moveVector.x!=0 || moveVector.z!=0)
		{
		moveSpeed.x = 	Mathf.MoveTowards(moveSpeed.x,moveSpeed.y,Time.fixedDeltaTime*moveSpeed.z);	
		}
		else
		{
		moveSpeed.x = 	Mathf.MoveTowards(moveSpeed.x,0,Time.fixedDeltaTime*moveSpeed.z);	
		}

		Vector3 others_force = Vector3.zero ;
		for(int i =0 ;i<other_force.Count;i++)
		{
		others_force+=other_force[i];
		// Each push shrinks by 15 units/s, so a push of length 6 lasts 0.4 s.
		other_force[i] = Vector3.MoveTowards(other_force[i],Vector3.zero,Time.fixedDeltaTime*15);
		}

		// Removal runs backwards so RemoveAt does not skip the next element.
		for(int i = other_force.Count-1; i>=0;i--)
		{
			if(other_force[i] == Vector3.zero){

			other_force.RemoveAt(i);
			}

		}

			     // Horizontal motion is the normalised input plus the boost along forward, times
			     // the current speed. Knockback and vertical velocity are added unscaled by speed
			     // but multiplied by 3.
			     cc.Move(((moveVector.normalized +transform.forward*boost.force.x)*moveSpeed.x  ) *Time.deltaTime + ((others_force+(new Vector3(0,jump.velocity_vertical,0))) *3) *Time.deltaTime) ;

		boost.force.x =  Mathf.MoveTowards(boost.force.x,0,Time.fixedDeltaTime*boost.force.z) ;

		// Boost recharges itself: once the forward push has fully decayed, go_boost is set again so
		// the next Set_Boost pushes.
		if(boost.force.x == 0 && boost.go_boost == false)
		{

		boost.go_boost = true;
		}
	}

}
