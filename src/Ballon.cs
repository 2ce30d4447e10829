using UnityEngine;

/// <summary>
/// The ball of the ball games: carried by its holder (follow), flown along its path to VolleyTeam's
/// Pos (follower), pushed by velo, or sent along direction by boost. What it touches is handed on: a
/// player or keeper takes it, a goal scores, a volley player hits it.
/// </summary>
public class Ballon : MonoBehaviour
{
    public GameObject follow;
    public bool follower;
    public Vector3 direction;
    public Vector3 velo;
    public float boost;
    public Vector3 offset_rotation;
    public bool ready;
    public Vector3[] segments = new Vector3[0];
    public Vector3 hit_point;
    public GameObject Last_Player_Shoot;
    public int segmentCount = 20;
    // Units a second that one of velo or boost stands for: a shot leaves its thrower's 2-unit
    // reach within the 0.25 s that it may not take the ball back.
    public float speed = 10;

    Vector3 start_pos;
    Rigidbody rig;
    Vector3 from, launch;
    float flight, flight_time;

    void Awake()
    {
        rig = GetComponent<Rigidbody>();
        start_pos = transform.position;
    }

    void FixedUpdate()
    {
        if (follow != null)
        {
            transform.position = follow.transform.position;
            rig.velocity = Vector3.zero;
        }
        else if (follower)
        {
            rig.velocity = Vector3.zero;
            flight = Mathf.Min(flight + Time.deltaTime, flight_time);
            transform.position = from + launch * flight + Physics.gravity * flight * flight / 2;
            transform.Rotate(offset_rotation * Time.deltaTime);
            if (flight >= flight_time)
            {
                // Nobody reached the ball before it landed: the point is over.
                follower = false;
                VolleyTeam team = FindObjectOfType<VolleyTeam>();
                if (team != null)
                {
                    team.reset();
                }
            }
        }
        else if (boost > 0)
        {
            rig.velocity = direction * boost * speed;
        }
    }

    public void Shoot()
    {
        follow = null;
        ready = true;
        simulatePath();
        if (FindObjectOfType<VolleyTeam>() != null)
        {
            follower = true;
            flight = 0;
        }
        else
        {
            rig.velocity = velo * speed;
        }
    }

    public void Pass()
    {
        follow = null;
        simulatePath();
        rig.velocity = velo * speed;
    }

    public void restart()
    {
        follow = null;
        follower = false;
        ready = false;
        velo = Vector3.zero;
        boost = 0;
        rig.velocity = Vector3.zero;
        transform.position = start_pos;
    }

    /// <summary>
    /// Fills segments with the path from here, hit_point being its end: toward VolleyTeam's Pos in
    /// an arc whose ground speed is boost, else straight along velo, one unit a segment.
    /// </summary>
    public void simulatePath()
    {
        from = transform.position;
        Vector3 fall = Vector3.zero;
        VolleyTeam team = FindObjectOfType<VolleyTeam>();
        if (team != null)
        {
            Vector3 way = team.Pos.position - from;
            way.y = 0;
            flight_time = way.magnitude / boost;
            fall = Physics.gravity;
            launch = (team.Pos.position - from) / flight_time - fall * flight_time / 2;
        }
        else
        {
            launch = velo;
            flight_time = velo != Vector3.zero ? (segmentCount - 1) / velo.magnitude : 0;
        }

        segments = new Vector3[segmentCount];
        for (int i = 0; i < segmentCount; i++)
        {
            float t = flight_time * i / (segmentCount - 1);
            segments[i] = from + launch * t + fall * t * t / 2;
        }
        hit_point = segments[segmentCount - 1];
    }

    void Take(GameObject holder)
    {
        follow = holder;
        follower = false;
        ready = false;
        velo = Vector3.zero;
        boost = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        VolleyPlayer volley = other.GetComponent<VolleyPlayer>();
        if (volley != null)
        {
            FindObjectOfType<VolleyTeam>().Shoot(volley);
            return;
        }

        FootBall_Gardien keeper = other.GetComponent<FootBall_Gardien>();
        if (keeper != null && keeper.ff == foot.Runne)
        {
            // A shot is caught in the hands and thrown back; a loose ball is kicked out.
            keeper.ff = ready ? foot.Touche : foot.Goalkick;
            Take(keeper.gameObject);
            if (sport.me != null)
            {
                sport.me.controler = null;
            }
            return;
        }

        if (sport.me == null)
        {
            return;
        }
        Basic_anim player = other.GetComponent<Basic_anim>();
        if (player != null)
        {
            Take(player.gameObject);
            sport.me.controler = player;
            return;
        }
        foreach (sport.Team t in sport.me.equip)
        {
            if (other.transform == t.goal)
            {
                sport.me.but(other.name);
            }
        }
    }
}
