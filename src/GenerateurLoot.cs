/*
 * Fills the Loot stats of every object in all: create_sprite gives each one the icon at the same
 * index in spr, and Base rolls its stats from the Vector2 min/max ranges and a price.
 */
using UnityEngine;

public class GenerateurLoot : MonoBehaviour {
		public GameObject obj_inst;
		public GameObject[] all;
		public Vector2 Life;
		public Vector2 Max_Life;
		public Vector2 Atk;
		public Vector2 Mtk;
		public Vector2 Def;
		public int Price;
	public Sprite[] spr;
	public void create_sprite(){
		int step= 0;
		foreach( GameObject o in all){
			o.GetComponent<Loot>().stat.icon = spr[step];
			step++;
		}
	}
		public void Base(){
				int step = 0;
				foreach (GameObject o in all) {
			Stat ss = o.GetComponent<Loot>().stat;
			ss.life = (int)Random.Range(Life.x,Life.y);
			ss.max_life = (int)Random.Range(Max_Life.x,Max_Life.y);
			ss.atk = (int)Random.Range(Atk.x,Atk.y);
			ss.mtk = (int)Random.Range(Mtk.x,Mtk.y);
			ss.def =(int)Random.Range(Def.x,Def.y);
			// Integer Random.Range leaves out its upper bound, so a Price of 5 gives a cost of 10
			// to 40.
			ss.cost = Random.Range(1,Price)*10;
						step++;
				}
		}
		
}
