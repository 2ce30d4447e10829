/*
 * Spawns one patient per manage.me.perso entry at random Respawn points, 0.75 s apart, then points
 * the camera at a patient and starts the timers: income every 10 s, a save every 60 s and a random
 * money change every 3 to 6 s.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System;
public class Hospital : MonoBehaviour
{
    public GameObject[] Spawnpos;
    public int dead;
    public GameObject menu;
    public GameObject Obj_pub;
    public GameObject[] campos;
    public int incam;
    void Awake()
    {

    }
    IEnumerator Start()
    {
        menu.SetActive(false);

        Spawnpos = GameObject.FindGameObjectsWithTag("Respawn");
        int count = 0;
        foreach (var item in manage.me.perso)
        {
            var go = Instantiate(item.iam, Spawnpos[UnityEngine.Random.Range(0, Spawnpos.Length)].transform.position, Quaternion.identity);
            // Patients are numbered in spawn order, 0, 1, 2 and so on.
            go.GetComponent<Patient>().iam = count;
            count++;
            if (count == 0)
            {
                next_cam();
            }
            yield return new WaitForSeconds(0.75f);
        }
        next_cam();
        InvokeRepeating("win", 10, 10);
        InvokeRepeating("save", 60, 60);
        Invoke("gm", UnityEngine.Random.Range(3, 7));
    }
    public void save()
    {
        manage.me.Save_Game();
    }
    public void show_menu()
    {
        menu.SetActive(!menu.activeSelf);
    }
    public void gm()
    {
        // The integer Range gives -80 to 79, and the result is clamped so money never drops below
        // 0.
        manage.me.money = Mathf.Clamp(manage.me.money + UnityEngine.Random.Range(-80,80), 0, 9999999);
        
        // gm reschedules itself, so the drift keeps running at a fresh random delay each time.
        Invoke("gm", UnityEngine.Random.Range(3, 7));
    }
    public IEnumerator showpub()
    {
        yield return new WaitForSeconds(15f);
        Obj_pub.SetActive(false);
    }
    public void Action()
    {
       
    }
    public void scan()
    {
     
    }
    public void piqure()
    {
     
    }
    public void win()
    {
        int i = 0;
        foreach (var item in manage.me.perso)
        {
            i++;
        }
        // Every 10 seconds each patient earns 1.
        manage.me.money += i;
    }
    public void clic()
    {

    }
    public void next_cam()
    {
        GameObject[] g = GameObject.FindGameObjectsWithTag("Player");
        // Cycles through Player-tagged objects, so at least one must exist; with three, incam goes
        // 0, 1, 2, 0.
        incam = (incam + 1) % g.Length;
        easy.me.iam = g[incam];
        g[incam].GetComponent<Patient>().hitme();
        Camera.main.GetComponent<follow>().target = g[incam];
    }
    public void bonus(int bonus)
    {
        easy.me.iam.GetComponent<Patient>().ordre(bonus);
    }
    void Update()
    {
        
    }
}
