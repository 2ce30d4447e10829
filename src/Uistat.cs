/*
 * Shows one player's HUD entry, chosen by iam in easy.me.inpot. Refresh first binds pp to that
 * player's Perso, or hides itself if the slot isn't playing; the widgets are filled only on a
 * later call. Each assigned widget then shows avatar, weapon or vehicle icon, winner mark, life,
 * mana, grenade presence, kills, damage, dps or an end summary. With auto_refresh set, Update
 * refreshes every frame.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
public class Uistat : MonoBehaviour {
		public int iam;
public	Perso pp;
	public Text total_dmg;
	public Text total_dps;
	public Text text_end;


	public Image icon_avatar;
	public Image icon_weapon;
	public Image icon_grenade;
	public Image icon_winner;
	public Slider slide_life;
	public Slider slide_mana;
	public Text perso_name;
	public Text text_frag;
	public bool auto_refresh;
	// Use this for initialization
	void Start () {
	
	}
	public void Refresh(){
		if(pp==null){
			if(easy.me.inpot[iam].play){
			pp = easy.me.inpot[iam].perso;
				} else {
				this.gameObject.SetActive(false);
				}
		}else {
		
		if (icon_avatar) {
			icon_avatar.sprite = manage.me.perso [easy.me.inpot [iam].inperso].texture_sprite;
		}
		if (icon_weapon) {
				// A vehicle comes first: a Perso with both a Car and a gun shows the tank sprite.
				if (easy.me.inpot[iam].perso.Car != null) {
					icon_weapon.sprite = manage.me.tank [easy.me.inpot [iam].intank].texture_sprite;
					icon_weapon.gameObject.SetActive(true);
				} else if (easy.me.inpot [iam].perso.gun != null) {
						icon_weapon.gameObject.SetActive (true);
						icon_weapon.sprite = manage.me.weapon [easy.me.inpot [iam].inweapon].texture_sprite;
				} else {
						icon_weapon.gameObject.SetActive (false);
				}
		}
		if (icon_winner != null) {
						if (easy.me.who_win == iam) {
								icon_winner.enabled = true;
						} else {
								icon_winner.enabled = false; 
						}
		}
		if (slide_life != null) {
			slide_life.value = pp.stat.life;
		}
		if (slide_mana != null) {
			slide_mana.value =  pp.stat.mana;
		}
		if (icon_grenade != null) {
						// The grenade icon shows only while drop holds at least one item.
						if (pp.drop.count == 0) {
								icon_grenade.enabled = false;
						} else {
								icon_grenade.enabled = true;
						}
				}
		if (text_frag != null) {
				text_frag.text = easy.me.inpot[iam].perso.stat.count_kill.ToString();
				}
		if (total_dmg != null) {
			total_dmg.text = pp.stat.count_done_dmg.ToString();
				}
		if (total_dps != null) {
			total_dps.text = pp.stat.dps.ToString();
				}
		if (text_end != null) {
						if (icon_winner != null) {
								if (easy.me.who_win == iam) {
										icon_winner.gameObject.SetActive (true);
								} else {
										icon_winner.gameObject.SetActive (false);
								}
						}

						// Builds four lines: DPS, deaths, kills and damage done.
						text_end.text = "DPS :"+pp.stat.dps.ToString()+ "\nDead :"+pp.stat.count_dead.ToString()+"\nKill :"+pp.stat.count_kill.ToString()+"\nDmg :"+pp.stat.count_done_dmg.ToString();
				}
	}
}
	// Update is called once per frame
	void Update () {
		if(auto_refresh){
			Refresh();
		}
	}
}
