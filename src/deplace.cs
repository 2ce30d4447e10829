/*
 * Moves, turns and jumps a character each physics step. Start gathers the animator, controller,
 * rigidbody and agent from the children, and the cible and info from the root. When a NavMeshAgent
 * exists, navaction sends it to the target every second and FixedUpdate skips manual movement.
 * Otherwise a living character gets input (non-bots only), turning toward the target, Jump and
 * Move. Update latches the jump key between physics steps, and Jump and Move share
 * velocity_vertical.
 */
using UnityEngine;


public class deplace : MonoBehaviour
{
	info inf;
	cible cc;
	public bool can_move = true;
	[System.Serializable]
	public class Ground
	{
		public bool check_ground;
		public float hit_ground_distance;
		public bool OnGroud;
		public float last_ground_hit;
		public float lerpSpeed = 5f;
		public Vector3 surfaceNormal;
		public float hit_ground_distance_set_bool = 2;
		public LayerMask Layer_Ground;
	}
	public Ground ground = new Ground();
	public Transform hit_pos;
	/// <summary>
	/// x is the current forward speed, which is ramped toward the top speed held in y.
	/// </summary>
	public Vector3 max_speed = new Vector3(0, 10, 10);
	public float bh;
	public float bv;

	public float speed_rotation = 15f;
	public float zone_aggro = 5;


	public int iam;
	[HeaderAttribute("Script")]


	Animator meca;
	CharacterController car;
    UnityEngine.AI.NavMeshAgent nav;
	Rigidbody rig;
	SkinnedMeshRenderer skin;
	AnimatorOverrideController mecaOverrideController;




	public bool automatique;
	[Header("BOOST")]
	public bool can_boost;
	public ParticleSystem boost_particle;
	public GameObject obj_Boost;

	[Header("Jump")]
	public bool can_jump;
	public GameObject obj_Jump;
	public float Gravity = 9.6f;
	public float Jump_Power = 17f;
	/// <summary>
	/// x is the live extra speed, y is what Set_Boost sets it to, and z is its decay per second.
	/// With the defaults, a boost falls from 10 to 0 in one second.
	/// </summary>
	public Vector3 boost = new Vector3(0, 10, 10);
	public Vector3 directionVector;
	public Vector3 new_velocity;
	public Vector3 velocity;


	public bool focus;

	public bool limite_move_on_nav_mesh;



	private float bh2;
	private float bv2;

	public bool auto_walk;
	void Start()
	{

		if (hit_pos == null)
		{
			hit_pos = new GameObject().transform;
			hit_pos.name = "HIT_Player" + name;
		}
		cc = transform.root.GetComponent<cible>();

		inf = transform.root.GetComponentInChildren<info>();



		if (meca == null && gameObject.GetComponentInChildren<Animator>() != null)
		{
			meca = gameObject.GetComponentInChildren<Animator>();
		}




		if (meca != null && mecaOverrideController != null)
		{
			meca.runtimeAnimatorController = mecaOverrideController;
		}



		if (gameObject.GetComponent<Rigidbody>() != null)
		{
			rig = gameObject.GetComponent<Rigidbody>();
		}
		if (gameObject.GetComponentInChildren<CharacterController>() != null)
		{
			car = gameObject.GetComponentInChildren<CharacterController>();
		}

		if (gameObject.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>() != null)
		{
			nav = gameObject.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
		}

		if (gameObject.GetComponentInChildren<SkinnedMeshRenderer>() != null)
		{
			skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		}



		iam = inf.iam;
		if (inf.bot)
		{
			automatique = true;
		}
		if (nav != null)
		{


			InvokeRepeating("navaction", 1, 1);
		}
	}








	public void Set_Focus()
	{
		focus = !focus;
	}

	public void navaction()
	{
		if (cc.Target != null && nav != null)
		{
			nav.SetDestination(cc.Target.transform.position);
		}
	}


	void FixedUpdate()
	{
		if (ground.check_ground)
		{
			hit_ground();
		}
		// This uses Unity's object-to-bool test, so it is true only when no NavMeshAgent was
		// found.
		if (nav == false)
		{
			if (!inf.dead)
			{
				if (!inf.bot)
				{
					Get_Input();
				}

				if (automatique)
				{
					if (cc.Target != null)
						lookme(cc.Target);
				}
				// Focus turns toward the target even without automatique; lookme ignores a null
				// target.
				if (focus)
				{
					lookme(cc.Target);
				}
				if (can_jump)
				{
					Jump();
				}
				Move();

			}
		}
	}

	float velocity_vertical;
	bool last_ground;

	public void Get_Input()
	{
		// Touch and keyboard axes are added together, so both sources act at once.
		bh = ETCInput.GetAxis("Horizontal") + Input.GetAxis("Horizontal");
		bv = ETCInput.GetAxis("Vertical") + Input.GetAxis("Vertical");


		if (auto_walk)
		{
			if (easy.me.isfinish == false)
			{
				bh = 1;
			}
		}
	}


	public bool wait_for_jump;
	// A press is kept from its rendered frame until the next physics step reads it in Jump.
	bool jump_pressed;

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space) || ETCInput.GetButtonDown("Jump"))
		{
			jump_pressed = true;
		}
	}

	public void Jump()
	{
		if (car != null)
		{
			if (car.isGrounded && !inf.bot)
			{
				// While grounded, the vertical speed is held at a small negative value, which
				// keeps the controller pressed down. A press then lifts it to Jump_Power, and
				// wait_for_jump blocks another jump for 0.25 seconds.
				velocity_vertical = -Gravity * Time.deltaTime;
				if (wait_for_jump == false)
				{

					if (jump_pressed)
					{
						wait_for_jump = true;
						Invoke("After_Jump", 0.25f);
						velocity_vertical = Jump_Power;

						if (obj_Jump != null)
						{
							var k = Instantiate(obj_Jump, transform.position, transform.rotation, transform);
							Destroy(k, 5);
						}
						meca.Play("Jump");
					}
				}
			}
			else
			{
				// In the air, or for bots, vertical speed falls by five times Gravity per second:
				// Gravity 9.6 with a 0.02 step removes 0.96.
				velocity_vertical -= Gravity * Time.deltaTime * 5;
			}
		}

		if (car != null)
		{
			if (car.isGrounded != last_ground)
			{
			}
			last_ground = car.isGrounded;
		}
		// Cleared on every call, so a press that arrives while airborne or locked is dropped, not
		// queued.
		jump_pressed = false;




	}
	public void After_Jump()
	{
		wait_for_jump = false;
	}
	public void Move()
	{




		meca.SetFloat("Horizontal", bh);
		meca.SetFloat("Vertical", bv);


		float deltatime = Time.deltaTime;


		if (automatique)
		{
			if (cc.Target == null)
				return;
			float mouvement = 5;
			Vector3 relativePos = transform.InverseTransformPoint(cc.Target.transform.position);

			// Automatic steering uses bh alone: the angle to the target times 5, clamped to ±1. So
			// 10 degrees right gives 1 and 0.1 degrees gives 0.5; Mathf.Sign(1) is always 1.
			var angle = Mathf.Atan2(relativePos.x, relativePos.z) * Mathf.Rad2Deg;

			float a = Mathf.Clamp(angle * mouvement, -1, 1) * Mathf.Sign(1);

			bh = a;
		}
		else
		{
			if (boost.x == 0)
			{

				// With no boost and some input, the body faces the input direction turned by the
				// camera's yaw. For example, bh 1 and bv 0 faces 90 degrees right of the camera.
				if (Mathf.Abs(bh) + Mathf.Abs(bv) != 0)
				{
					directionVector = new Vector3(bh, 0, bv);

					var rotation = Quaternion.LookRotation(directionVector);
					var tt = rotation.eulerAngles + new Vector3(0, Camera.main.gameObject.transform.eulerAngles.y, 0);
					transform.eulerAngles = tt;
				}
			}
		}
		if (inf.canmove == false)
		{
			bh = 0;
			bv = 0;
		}
		if (inf.bot)
		{

			// A bot closer than zone_aggro to its target stops: speed and input go to zero.
			if (zone_aggro > cc.target_distance)
			{
				max_speed.x = 0;
				bh = 0;
				bv = 0;
			}
		}

		// Gravity
		Vector3 v = Vector3.zero;



		v.y -= Gravity * deltatime;


		if (boost.x != 0)
		{
			// A running boost forces forward input, so speed keeps ramping up.
			bv = 1;

		}





		if (Mathf.Abs(bh) + Mathf.Abs(bv) != 0)
		{
			// Speed eases toward max_speed.y: with y at 10 and a 0.02 step, 0 becomes 2.4. With no
			// input it drops to 0 at once.
			max_speed.x = Mathf.Lerp(max_speed.x, max_speed.y, deltatime * 12);
		}
		else
		{
			max_speed.x = 0;
		}

		// This is the forward distance per step: speed 10 plus boost 10 times input 1, times 0.02,
		// moves 0.4.
		new_velocity = (transform.forward) * (max_speed.x + (boost.x * (Mathf.Abs(bh) + Mathf.Abs(bv)))) * (deltatime);

		new_velocity.y = velocity_vertical * deltatime;

		// The blend factor, 0.4 at a 0.02 step, spreads velocity changes over several steps.
		// new_velocity.y is then zeroed, so that field shows only the flat part.
		velocity = Vector3.Lerp(velocity, new_velocity, deltatime * 20);
		new_velocity.y = 0;

		boost.x = Mathf.MoveTowards(boost.x, 0, deltatime * boost.z);

		if (inf.canmove == false)
		{
			// Blocked movement shrinks velocity by a factor of 1.3 each step instead of stopping
			// it.
			velocity /= 1.3f;
		}
		// Both movers apply if both exist. hit_pos is moved to the step's intended position even
		// when can_move is false.
		if (car != null)
		{
			if (can_move)
				car.Move(v + velocity);
		}
		if (rig != null)
		{
			if (can_move)
				MovePosition(transform.position + v + velocity);
		}
		hit_pos.position = transform.position + v + velocity;
	}


	Vector3 linearTargetDirection;

	void Rotate()
	{


		Vector3 inputL = new Vector3(Input.GetAxisRaw("Horizontal") + ETCInput.GetAxis("Horizontal"), 0f, Input.GetAxisRaw("Vertical") + ETCInput.GetAxis("Vertical"));

		// Horizontal input under 0.3 is ignored and larger values are cut by 0.3. Turning is
		// limited to deltaTime/speed_rotation radians a step.
		if (Mathf.Abs(inputL.x) < 0.3f)
		{ return; }
		else
		{
			inputL.x -= 0.3f;
		}

		Vector3 desiredForward = transform.forward;

		if (inputL != Vector3.zero)
		{
			linearTargetDirection = Camera.main.transform.rotation * inputL;
		}

		desiredForward = Vector3.RotateTowards(desiredForward, linearTargetDirection, Time.deltaTime * (1f / speed_rotation), 1f);

		desiredForward.y = 0f;
		transform.rotation = Quaternion.LookRotation(desiredForward);
	}


	public void Set_Boost()
	{
		if (can_boost)
		{
			if (obj_Boost != null)
			{
				var k = Instantiate(obj_Boost, transform.position, transform.rotation, transform);
				Destroy(k, 5);
			}

			// Restarts the boost at full strength; Move then decays it at the rate in boost.z.
			boost.x = boost.y;

			if (boost_particle != null)
			{
				boost_particle.Emit(3);
			}
			Sonman.me.play_sound(Sonnore.boost, transform.position);
		}
	}








	public void lookme(GameObject tt)
	{
		if (tt != null)
		{
			Vector3 relativePos = tt.transform.position - transform.position;
			// Height is dropped so only yaw changes. The blend factor is deltaTime times
			// speed_rotation, which is 0.3 of the way at 15 and a 0.02 step.
			relativePos.y = 0;
			Quaternion rotation = Quaternion.LookRotation(relativePos);
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * speed_rotation);
		}
	}


	public GameObject hit_forward()
	{
		RaycastHit hit;
		// The ray skips the character's own layer and reaches 0.5 units forward from 0.35 above
		// the pivot.
		int layerMask = 1 << gameObject.layer;
		layerMask = ~layerMask;
		Vector3 origin = transform.position;
		origin.y += 0.35f;
		if (Physics.Raycast(origin, transform.forward, out hit, 0.5f, layerMask))
		{
			ground.surfaceNormal = Vector3.Lerp(ground.surfaceNormal, hit.normal, ground.lerpSpeed * Time.deltaTime);
			return hit.collider.gameObject;
		}

		return null;
	}
	public void hit_ground()
	{
		RaycastHit hit;
		int layerMask = 1 << gameObject.layer;
		layerMask = ~layerMask;


		Debug.DrawLine(transform.position + transform.up * 5, transform.position - transform.up * 5, Color.green, 1);

		// The ray starts 5 units above the feet, so those 5 units are taken off hit.distance; with
		// hit_ground_distance_set_bool left at 2, OnGroud is true while the ground is within 2 units
		// below the feet.
		if (Physics.Raycast(transform.position + Vector3.up * 5, Vector3.down, out hit, 100, ground.Layer_Ground))
		{
			// Stored raw, so it still includes the 5-unit start offset.
			ground.hit_ground_distance = hit.distance;
			if (hit.distance - 5 > ground.hit_ground_distance_set_bool)
			{
				ground.OnGroud = false;
			}
			else
			{
				ground.surfaceNormal = Vector3.Lerp(ground.surfaceNormal, hit.normal, ground.lerpSpeed * Time.deltaTime);
				ground.last_ground_hit = Time.time;
				ground.OnGroud = true;
			}
		}
		else
		{
			ground.OnGroud = false;
		}
	}

	private void MoveOrientation(float angle)
	{
		// Sets an absolute yaw, not a turn relative to the current rotation.
		Quaternion X = Quaternion.AngleAxis(angle, Vector3.up);

		if (rig != null)
		{
			rig.MoveRotation(X);
		}
		else
		{
			Debug.Log("Move R");
			transform.rotation = X;
		}
	}
	private void MovePosition(Vector3 worldPos)
	{
		// Without a Rigidbody, the position is set directly on the transform.
		if (rig != null)
		{
			rig.MovePosition(worldPos);
		}
		else
		{
			Debug.Log("Big Bug");
			transform.position = worldPos;
		}
	}
}
