using UnityEngine;

public class HideBylvl : MonoBehaviour
{
    public bool bycar;
    public bool byperso;
    public bool byweapon;
    public bool bylvl = true;
    public bool mat_by_random;
    public int plus;
    public int onmat;
    public GameObject[] obj;
    public bool obj_by_lvl;
    void Start()
    {


        // Everything is hidden first; each enabled flag then turns on one entry by index modulo
        // obj.Length, so several flags can light several entries. obj must not be empty.
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].SetActive(false);
        }
        if (bylvl)
        {
            obj[manage.me.inlevel % obj.Length].SetActive(true);
        }
        if (bycar)
        {
            obj[manage.me.incar % obj.Length].SetActive(true);
        }
        if (byperso)
        {
            obj[manage.me.inperso % obj.Length].SetActive(true);
        }
        if (byweapon && manage.me.inweapon != -1)
        {
            obj[manage.me.inweapon % obj.Length].SetActive(true);
        }
        if (mat_by_random)
        {
            obj[UnityEngine.Random.Range(0,obj.Length)].SetActive(true);
        }
        if (obj_by_lvl)
        {
            obj[manage.me.inlevel % obj.Length].SetActive(true);
        }
       
    }
    /// <summary>
    /// r is drawn from 0 to i, since the integer Range excludes the max, so an element may also
    /// stay in its own slot on a step and every order can come out.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr)
    {
        for (int i = arr.Length - 1; i > 0; i--)
        {
            int r = UnityEngine.Random.Range(0, i + 1);
            T tmp = arr[i];
            arr[i] = arr[r];
            arr[r] = tmp;
        }
    }
    void Update()
    {

    }
}
