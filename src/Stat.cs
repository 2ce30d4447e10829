/*
 * A serializable stat block for characters, items and the global totals. It also holds shared code
 * that reads one stat by selector. Get_Stat resolves the source through get_info, falling back to
 * a passed Stat. It can fold the pending static modif into the chosen field before returning that
 * value boxed.
 */
using UnityEngine;

[System.Serializable]
public class Stat
{
	public int iam;
	public string rname;
	public Sprite icon;
	public float cost;
	public float sell;
	public int ilvl;
	[Header("INFO")]
	public bool invu;
	public bool dead;
	public string Description;

	public float dps;

	public int count_dead;
	public int count_kill;
	public int count_done_dmg;
	public int count_take_dmg;


	[Header("BASE")]
	public int life = 100;
	public int max_life = 100;
	public int mana = 100;

	public float speed_move = 1.0f;
	public float speed_atk = 1.0f;
	public float atk = 1.0f;
	public float def = 1.0f;
	public float mtk = 1.0f;
	public int level = 1;
	public float critique = 0.1f;
	public float critique_factor = 1.1f;


/// <summary>
/// A pending adjustment consumed by Modifier_float and Modifier_int; it is separate from
/// Helpme.modif.
/// </summary>
public static float modif;

	[Header("RPG")]
	public rare rare = global::rare.Commun;
	public string Unique = string.Empty;

    /// <summary>
    /// When a save entry named by Unique exists, the caller's reference is replaced with the loaded
    /// object. The `as` cast leaves null if the stored type is not a Stat.
    /// </summary>
    public void Load(ref Stat st)
    {
       Debug.Log(Unique);
       if (ES2.Exists(Unique)) {
        st = ES2.LoadObject(Unique) as Stat;
    }
    }

    public void Save() { 
    }


    public static void Modifier_float(ref float ok) {
        ok += modif;
        modif = 0;

    }

    public static void Modifier_int(ref int ok) {
        ok += (int)modif;
        modif = 0;
    }



    /// <summary>
    /// The returned value is boxed (int, float, string or rare), and null means no source or an
    /// unhandled selector. With mod == 1 the pending modif is written into the field itself, so the
    /// change persists after the read.
    /// </summary>
    public static object Get_Stat(Show_Stat take_info, Take_Stat s, int mod = 0, Stat this_one = null)
    {
       
        Stat me = get_info(s);
        if (me == null) {
        // this_one is used only when the selector resolves to nothing, for example Select with no
        // loot chosen.
        me = this_one;
        }
      
        if (me == null) {
           return null;
        }

        if (take_info == Show_Stat.nothing) {
        
           return null;
        }

        if (take_info == Show_Stat.atk)
        {
            if (mod == 1) {
            Stat.Modifier_float(ref me.atk);
            }
            return me.atk;
        }
        if (take_info == Show_Stat.life)
        {
             if (mod == 1) {
            Stat.Modifier_int(ref me.life);
            }
            return me.life;
        }
        if (take_info == Show_Stat.max_life)
        {
            if (mod == 1) {
            Stat.Modifier_int(ref me.max_life);
            }

            return me.max_life;
        }
        if (take_info == Show_Stat.mana)
        {
            if (mod == 1) {
            Stat.Modifier_int(ref me.mana);
            }
            return me.mana;
        }
        if (take_info == Show_Stat.level)
        {
            if (mod == 1) {
            Stat.Modifier_int(ref me.level);
            }
        
            return me.level;
        }
       
      

        if (take_info == Show_Stat.critique)
        {
            if (mod == 1) {
            Stat.Modifier_float(ref me.critique);
            }
           
            return me.critique;
        }
        if (take_info == Show_Stat.critique_factor)
        {
            if (mod == 1) {
            Stat.Modifier_float(ref me.critique_factor);
            }
      
            return me.critique_factor;
        }
        if (take_info == Show_Stat.rare)
        {
            return me.rare;
        }
        if (take_info == Show_Stat.rname)
        {
            return me.rname;
        }
        if (take_info == Show_Stat.description)
        {
            return me.Description;
        }
        if (take_info == Show_Stat.mtk)
        {
            if (mod == 1) {
            Stat.Modifier_float(ref me.mtk);
            }
            return me.mtk;
        }
        if (take_info == Show_Stat.def)
        {
             if (mod == 1) {
            Stat.Modifier_float(ref me.def);
            }
            return me.def;
        }
        if (take_info == Show_Stat.cost)
        {
            return me.cost;
        }
        if (take_info == Show_Stat.speed_atk)
        {
             if (mod == 1) {
            Stat.Modifier_float(ref me.speed_atk);
            }
            // Attack and move speed are truncated for display, so 1.9 reads as 1.
            return ((int)(me.speed_atk));
        }
        if (take_info == Show_Stat.speed_move)
        {
            if (mod == 1) {
            Stat.Modifier_float(ref me.speed_move);
            }
            return ((int)(me.speed_move));
        }
        if (take_info == Show_Stat.dps)
        {
            return me.dps;
        }



            return null;
    }



    /// <summary>
    /// Maps a source selector to a live Stat: Boss and Player go through easy.me, while Select and
    /// global_stat go through manage.me. Unmatched selectors give null.
    /// </summary>
    public static Stat get_info(Take_Stat t) {
    
        if (t == Take_Stat.Boss)
        {
            return easy.me.scriptboss.stat;
        }
        if (t == Take_Stat.Player)
        {
            return easy.me.scriptplayer.stat;
        }
        if (t == Take_Stat.Select) {
           
            if (manage.me.Selected_Loot == null) {
                return null;
            }
            return manage.me.Selected_Loot.stat;
        }

         if (t == Take_Stat.global_stat)
        {
            return manage.me.Global_Stat;
        }

        return null;
    }



}
