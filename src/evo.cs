/*
 * Creature board controller, reachable through the static me set in Awake. create_dino makes
 * creatures from the dino prefabs by level, and Update lets the mouse drag one and hands it to
 * drop on release. Of the other fields, only son_atk is used here, by play_sound.
 */
using UnityEngine;

public class evo : MonoBehaviour
{
    public static evo me { get; private set; }

    [Header("Board")]
    public GameObject[] block_pos;
    public GameObject[] dino_pos;
    public int create_time;
    public GameObject Select;
    public GameObject Last_Big_Select;
    public GameObject test;

    [Header("Price")]
    public int[] cost_buy = new int[5];
    public int[] cost_lvl = new int[5];
    public float fire;
    public int gem;
    public int count_oeuf;

    [Header("Big")]
    public GameObject[] bigone = new GameObject[5];
    public int[] biglife = new int[5];
    public int[] bigdef = new int[5];
    public gBoss bigboss;

    [Header("UI")]
    public GameObject Canvas_unit;
    public GameObject Canvas_info;

    [Header("Fx")]
    public AudioSource son_atk;
    public GameObject explo;
    public GameObject magi;

    // dino[level - 1] is the creature of that level.
    public GameObject[] dino;

    void Awake()
    {
        me = this;
    }

    public void play_sound()
    {
        son_atk.Play();
    }

    public GameObject create_dino(int iam, int lvl, Vector3 pos)
    {
        // lvl counts from 1: lvl 1 clones dino[0] and lvl 3 clones dino[2]; lvl 0, or one past the
        // array's length, throws.
        GameObject go = Instantiate(dino[lvl - 1], pos, Quaternion.identity);
        unit u = go.GetComponent<unit>();
        u.iam = iam;
        u.lvl = lvl;
        go.SetActive(true);
        u.create_gui();
        return go;
    }

    // The pointer picks a creature up, carries it at its depth and releases it with drop.
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // RaycastAll hits come unsorted, so the pick is the first hit in the array that has a
            // unit, not surely the nearest; a press over no unit leaves Select as it was.
            foreach (RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition)))
            {
                if (hit.collider.GetComponent<unit>() != null)
                {
                    Select = hit.collider.gameObject;
                    Select.GetComponent<unit>().canmove = false;
                    break;
                }
            }
        }

        if (Select == null)
        {
            return;
        }

        Vector3 pos = Input.mousePosition;
        // This z is the creature's distance from the camera, so converting back keeps it: a
        // creature 8 units away stays 8 away.
        pos.z = Camera.main.WorldToScreenPoint(Select.transform.position).z;
        Select.transform.position = Camera.main.ScreenToWorldPoint(pos);

        if (Input.GetMouseButtonUp(0))
        {
            unit u = Select.GetComponent<unit>();
            // Select is cleared before drop, so the next frame no longer carries the creature.
            Select = null;
            u.canmove = true;
            u.drop();
        }
    }
}
