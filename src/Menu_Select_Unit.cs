/*
 * Menu that records the player's car, weapon and character choices in manage.me and marks each
 * choice on screen. Each Select method paints every button in its list white and the chosen one
 * red, stores the index and plays the buy sound. Start repaints the stored picks red, so earlier
 * choices show on entry. GoLevel toggles the loading objects and loads the scene named by str.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class Menu_Select_Unit : MonoBehaviour {

    public List<GameObject> Weapon;
    public List<GameObject> Car;
    public List<GameObject> Perso;
    public List<GameObject> loading;
    public string str;

    public void Select_Car(int cc)
    {
        foreach (var item in Car)
        {

            item.GetComponent<Image>().color = Color.white;

        }
        // cc indexes Car directly, so button order in the list decides which number is stored.
        Car[cc].GetComponent<Image>().color = Color.red;
        manage.me.incar = cc;
        Sonman.me.play_sound(Sonnore.buy, transform.position);
    }
    public void Select_Weapon(int cc)
    {
        foreach (var item in Weapon)
        {

            item.GetComponent<Image>().color = Color.white;

        }
        Weapon[cc].GetComponent<Image>().color = Color.red;
        manage.me.inweapon = cc;
        Sonman.me.play_sound(Sonnore.buy, transform.position);
    }
     public void Select_Perso(int cc)
    {
        foreach (var item in Perso)
        {

            item.GetComponent<Image>().color = Color.white;

        }
        Perso[cc].GetComponent<Image>().color = Color.red;
        manage.me.inperso = cc;
        Sonman.me.play_sound(Sonnore.buy, transform.position);
    }
    public void GoLevel()
    {
        Sonman.me.play_sound(Sonnore.buy, transform.position);
        foreach (var item in loading)
        {

            // Toggles rather than sets, so each loading object flips from whatever state it is in.
            item.SetActive(!item.activeSelf);

        }
        SceneManager.LoadScene(str);

    }

	// Use this for initialization
	void Start () {
	
      
        
            Car[manage.me.incar].GetComponent<Image>().color = Color.red;
        
            Perso[manage.me.inperso].GetComponent<Image>().color = Color.red;


            Weapon[manage.me.inweapon].GetComponent<Image>().color = Color.red;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
