/*
 * A unit of kind iam and level lvl. On start it grows from zero scale, takes a draw order from a
 * shared counter and picks a movement zone; after 1.5 seconds it moves toward a target that
 * checkpos keeps re-rolling inside that zone. Dropping a unit merges it with a matching one nearby
 * into the next level, while a level-4 unit registers as the single big one of its kind and, when
 * dropped near the boss, trades damage with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

public class unit : MonoBehaviour
{
    [SerializeField]
    public enum type
    {
        oeuf,
        dino,
        bouf,
        boss,
    }


    public int iam;

    public int lvl;
    public int vie;
    public int def;
    public int atk;

    public int spd;
    public int cost;

    public type typ;

    public string fake_name;
    public int speed = 6;
    public Sprite spr;

    public Collider zone;

    public GameObject myui;
    public Slider slide;

    public Text txt_star;
    public Text txt_life;
    public Text txt_def;

    public GroupUi grouplife;
    public float size;

    public bool canmove;

    public Vector3 gopos;


    IEnumerator Start()
    {
        zone = evo.me.block_pos[1].GetComponent<BoxCollider>();

        if (lvl == 4)
        {
            zone = evo.me.block_pos[2].GetComponent<BoxCollider>();
        }
        size = this.gameObject.transform.localScale.y;
        // The shared counter rises with every unit, so newer units draw on top.
        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = evo.me.create_time;
        evo.me.create_time++;
        this.gameObject.transform.localScale = Vector3.zero;
        DG.Tweening.DOTween.Init();
        DG.Tweening.Sequence my = DG.Tweening.DOTween.Sequence();
        my.Append(transform.DOScale(new Vector3(size, size, size), 1f));
        my.Play();


        if (lvl == 1)
        {
            StartCoroutine("gospeed");
        }

        if (lvl == 4)
        {

            // Only the first level-4 unit of a kind is kept; its life count is raised twice here,
            // so a stored 0 gives vie 2.
            if (evo.me.bigone[iam] == null)
            {
                StartCoroutine("gospeed");

                evo.me.bigone[iam] = this.gameObject;
                evo.me.biglife[iam]++;
                atk = evo.me.cost_buy[iam];
                vie = evo.me.biglife[iam] += 1;
                def = evo.me.bigdef[iam];

            }
            else
            {
                // A later one only adds 1 to the stored count and is removed after a second.
                evo.me.biglife[iam]++;
                Destroy(this.gameObject, 1f);

            }
            // Level-4 units head to the fixed dino_pos point, since checkpos leaves their target
            // alone.
            gopos = evo.me.dino_pos[iam].transform.position;
        }

        yield return new WaitForSeconds(1.5f);
        canmove = true;

        Invoke("checkpos", 1.5f);
    }

    IEnumerator gospeed()
    {
        speed = 0;
        yield return new WaitForSeconds(1.5f);
        speed = 6;
    }


    public void create_gui()
    {


        myui = Instantiate(evo.me.Canvas_unit, this.transform.position, Quaternion.identity);
        myui.transform.SetParent(evo.me.Canvas_info.transform);
        myui.transform.localScale = new Vector3(-1, 1, 1);
        myui.GetComponent<WorldPositionUI>().worldObject = this.gameObject;
        slide = myui.GetComponentInChildren<Slider>();
        txt_star = myui.GetComponent<WorldPositionUI>().txt_star;
        txt_life = myui.GetComponent<WorldPositionUI>().txt_life;
        txt_def = myui.GetComponent<WorldPositionUI>().txt_def;
        grouplife = myui.GetComponentInChildren<GroupUi>();
        myui.SetActive(true);


    }




    private void random_direction()
    {
    }
    private void checkpos()
    {
        Vector3 pos = this.transform.position;
        // Offsets the position by up to 2.5 units in X and Y, then clamps it into the zone's
        // bounds.
        Vector2 circle = UnityEngine.Random.insideUnitCircle * 2.5f;
        pos += new Vector3(circle.x, circle.y, 0);
        pos = zone.ClosestPointOnBounds(pos);

        if (lvl != 4)
        {
            gopos = pos;
        }
        evo.me.test.transform.position = gopos;
        Invoke("checkpos", UnityEngine.Random.Range(1.5f, 3.5f));
    }

    void Update()
    {

        if (this.gameObject == evo.me.Select) {
            if (lvl == 4) {
                evo.me.Last_Big_Select = evo.me.Select;
            }
        }

        if (myui != null)
        {
            txt_star.text = atk.ToString();
            txt_life.text = vie.ToString();
            txt_def.text = def.ToString();
        }

        // Measured before this frame's move, so it reflects motion since the last Update.
        velocity = (transform.position - lastpos) / Time.deltaTime;

        // Movement is skipped only while the unit is selected and canmove is still false.
        if (canmove || this.gameObject != evo.me.Select)
        {
            transform.position = Vector3.MoveTowards(transform.position, gopos, Time.deltaTime * speed);
        }
        lastpos = transform.position;
    }

    public Vector3 velocity;
    public Vector3 lastpos;

    public void drop()
    {
        if (lvl == 4)
        {
            float dist = Vector3.Distance(evo.me.bigboss.gameObject.transform.position, this.transform.position);
            if (dist < 2)
            {
                StartCoroutine("goatk");
            }

        }
        else
        {
            Vector3 posA = transform.position;

            List<unit> Find_All_Dino = FindObjectsOfType<unit>().ToList();

            for (int i = 0; i < Find_All_Dino.Count; i++)
            {
                Vector3 posB = Find_All_Dino[i].transform.position;
                float dist = Vector3.Distance(posB, posA);

                // The first unit of the same kind and level within 10 units is consumed: this one
                // is replaced by the next level and the other is destroyed.
                if (dist < 10 && Find_All_Dino[i].iam == iam && Find_All_Dino[i].lvl == lvl && Find_All_Dino[i] != this)
                {
                    evo.me.play_sound();
                    LevelMe();
                    Destroy(Find_All_Dino[i].gameObject);

                    break;

                }
            }
        }

    }

    IEnumerator goatk()
    {
        if (evo.me.bigboss == null)
        {
            StopCoroutine("goatk");
        }

        gBoss boss = evo.me.bigboss;
        Debug.Log("Atk");
        yield return new WaitForSeconds(0.5f);
        boss.vie -= 1;
        vie -= 1;
        Debug.Log(boss.def + "ATKBOOS" + atk);
        // Each side loses 1 plus any attack above the other's defence: atk 5 against boss def 3
        // costs the boss 3 in total.
        boss.vie -= Mathf.Clamp(atk - boss.def, 0, 999999);
        vie -= Mathf.Clamp(boss.atk - def, 0, 999999);
        evo.me.son_atk.Play();
        GameObject go = Instantiate(evo.me.explo, boss.gameObject.transform.position, Quaternion.identity);
        GameObject go1 = Instantiate(evo.me.magi, this.gameObject.transform.position, Quaternion.identity);
        Destroy(go, 0.75f);
        Destroy(go1, 0.75f);

        if (boss.vie <= 0)
        {
            boss.dead();
        }

        if (vie <= 0)
        {
            this.gameObject.tag = "Untagged";
            DG.Tweening.DOTween.Init();
            DG.Tweening.Sequence my = DG.Tweening.DOTween.Sequence();
            my.Append(transform.DOScale(new Vector3(0, 0, 0), 0.5f));
            my.Play();

        }

        yield return new WaitForSeconds(0f);

        // The health UI is removed after every attack, not only on death.
        if (myui != null)
        {
            Destroy(myui);
        }

        yield return new WaitForSeconds(0.5f);

        if (vie <= 0)
        {
            Destroy(this.gameObject);

        }


    }


    public void LevelMe()
    {
        Debug.Log("LevelMe");
        // The new unit is created at the same position with lvl + 1 before this one is removed.
        GameObject go = evo.me.create_dino(this.iam, this.lvl + 1, this.transform.position);
        Destroy(this.gameObject);
        go.name = go.name;

    }

    public void combine(unit other)
    {

        if (other == null || other == this)
        {
            return;
        }

        // Matching is by kind only; level is not compared.
        if (other.iam == this.iam)
        {
            Destroy(other.gameObject);

        }
    }

    /// <summary>
    /// Only logs the contact; no game state changes.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(this.gameObject.name + "iam" + other.gameObject.name);
    }
}
