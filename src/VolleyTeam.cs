/*
 * Runs a volleyball rally between the teams in tt. Start gathers every team member and
 * VolleyPlayer, waits half a second, aims the ball at a random point in the next team's zone and
 * serves. Shoot receives the player who reaches the ball and sets the ball's boost and rotation
 * offset from that player's height. Bots get random values and the human's values come from
 * manage.me.wood; the ball is then aimed at the opposing zone. Each frame while ready, the player
 * nearest ballon.hit_point gets that point as its target, and every other player not marked Ontime
 * goes back to its start position.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VolleyTeam : MonoBehaviour
{
    public bool ready;
    public VolleyPlayer WhoPlay;
    public bool TeamPlay;
    /// <summary>
    /// Rotates through 0, 1, 2; each time it wraps to 0 in Start, the serve passes to the next
    /// team.
    /// </summary>
    public int atk = 3;
    public int teamplay;
    public team[] tt;
    List<GameObject> allplayer = new List<GameObject>();
    public Transform Pos;
    public Ballon ballon;
    List<VolleyPlayer> volley_Player = new List<VolleyPlayer>();
    [System.Serializable]
    public class team
    {
        public GameObject[] obj;
        public Collider Zone;
    }
    IEnumerator Start()
    {
        foreach (team T in tt)
        {
            foreach (GameObject item in T.obj)
            {
                allplayer.Add(item);
            }
        }
        ballon = FindObjectOfType<Ballon>();
        volley_Player = FindObjectsOfType<VolleyPlayer>().ToList();

        yield return new WaitForSeconds(0.5f);

        // (teamplay + 1) % tt.Length picks the other side: with two teams, team 0 aims at zone 1
        // and team 1 at zone 0.
        Vector3 vv = random_pos_in_bounds(tt[(teamplay + 1) % tt.Length].Zone);
        Pos.transform.position = vv;
        ballon.Shoot();
        WhoPlay.meca.Play("start");
        atk = (atk + 1) % 3;
        if (atk == 0)
        {
            teamplay = (teamplay + 1) % tt.Length;
        }
    }
    public void Shoot(VolleyPlayer player)
    {
        Debug.Log("Shoot " + player.name);
        // A player who just hit the ball cannot hit it again until someone else does.
        if (ballon.Last_Player_Shoot != player)
        {
            WhoPlay = player;
            ready = true;
            ballon.ready = true;

            player.meca.Play("HandsUp");
            ballon.follower = true;
            if (player.iambot)
            {
                if (player.transform.position.y > 5 && player.transform.position.y <= 10) { ballon.boost = 5 + Random.Range(0, 3); ballon.offset_rotation.y = (150 - Random.Range(50, 100)); }
                else if (player.transform.position.y > 10) { ballon.boost = 5 + Random.Range(0, 3); ballon.offset_rotation.y = (100 - Random.Range(50, 100)); }
                else { ballon.boost = 5 + Random.Range(0, 3); ballon.offset_rotation.y = (150 + Random.Range(50, 100)); }
            }
            else
            {
                // With wood at 50 and a height of 7, boost is 5 + 50/25 = 7 and the y rotation
                // offset is 150 - 50 = 100.
                if (player.transform.position.y > 5 && player.transform.position.y <= 10) { ballon.boost = 5 + (manage.me.wood / 25); ballon.offset_rotation.y = (150 - (manage.me.wood)); }
                else if (player.transform.position.y > 10) { ballon.boost = 5 + (manage.me.wood / 25); ballon.offset_rotation.y = 100 - (manage.me.wood); }
                else { ballon.boost = 5 + manage.me.wood / 25; ballon.offset_rotation.y = (150 + manage.me.wood); }

            }
            string s = tt[(player.team + 1) % tt.Length].Zone.name;
            Debug.Log("Zone Shoot Name" + s);
            Vector3 vv = random_pos_in_bounds(tt[(player.team + 1) % tt.Length].Zone);

            Pos.transform.position = vv;
            ballon.Last_Player_Shoot = player.gameObject;
            ballon.Shoot();

        }
    }
    public void reset()
    {
        ballon.Last_Player_Shoot = null;
        ready = false;
        ballon.ready = false;
        teamplay = 0;
        atk = (atk + 1) % 3;
        Vector3 vv = random_pos_in_bounds(tt[(teamplay + 1) % tt.Length].Zone);
        Pos.transform.position = vv;
        ballon.simulatePath();
        foreach (var item in volley_Player)
        {
            item.Resest();
        }
    }
    public Vector3 random_pos_in_bounds(Collider c)
    {
        Vector3 p = Vector3.zero;
        Bounds z = c.bounds;
        Debug.Log(z.max.x);
        p.x += Random.Range(z.min.x, z.max.x);
        p.y += Random.Range(z.min.y, z.max.z);
        p.z += Random.Range(z.min.z, z.max.z);
        // y is forced to 0 after sampling, so the target sits on the ground plane whatever the
        // zone's height.
        p.y = 0;
        return p;
    }

    void Update()
    {


        if (ready)
        {
            foreach (var item in volley_Player)
            {
                if (!item.Ontime)
                {
                    item.Target.transform.position = item.start_pos;
                }

            }

            GameObject p = Helpme.proche(allplayer, ballon.hit_point);
            p.GetComponent<VolleyPlayer>().Target.transform.position = ballon.hit_point;
        }
    }
}
