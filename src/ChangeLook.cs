/*
 * Dresses a character or prop from the counters on manage.me: refresh, run once shortly after
 * Start, picks an index Select and applies a material, a mask or weapon object, a texture and a UI
 * sprite according to the boolean flags. The mask methods share gotmask, destroying the current
 * instance before spawning the next, and write the chosen index to manage.me.inweapon, where -1
 * means no mask. check builds UI sliders whose values slide_Update copies onto blend shapes.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ChangeLook : MonoBehaviour
{  
    public int Select;
    /// <summary>
    /// Assigned in Awake, so with several instances it refers to whichever awoke last.
    /// </summary>
    public static ChangeLook me { get; private set; }
    /// <summary>
    /// refresh applies random, bylevel, incar and inperso in that order, so when several are true
    /// the last one decides Select; random together with inperso leaves Select equal to
    /// manage.me.inperso.
    /// </summary>
    public bool take_mesh,random, bylevel, incar, inperso , inweapon;
    public HumanBodyBones Ikpos;
    public GameObject Ikobj;
    
    public List<int> blend;
    public List<string> blendname;
    public Slider slide;
    public GameObject Root;
    public SkinnedMeshRenderer skin;
    public MeshRenderer MeshRender;
    public Animator meca;
    public Mesh mesh;
    public GameObject head;
    public Material[] mat;
    public GameObject[] obj_mask;
    public GameObject gotmask;
    public GameObject boot_Left, boot_right;
    
    public Image img;
    public Sprite[] spr;
    public string set_textue;
    public Material this_mat;
    public Texture2D[] texture_for_mat;
    public bool create_weapon;
    public int iam;
    public bool onetime;
    /// <summary>
    /// While true, set_iam ignores its argument and iam keeps its serialized value.
    /// </summary>
    public bool iamfix = true;
    void Awake()
    {
        me = this;
    }
    void OnEnable()
    {
        btplay.OnResest += reset;
    }
    void OnDisable()
    {
        btplay.OnResest -= reset;
    }
    void reset(int mun)
    {
        create_stuff();
    }
    public void create_stuff()
    {
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.01f);
        refresh();
        yield return new WaitForSeconds(0.0f);
        
    }
    public void set_iam(int i)
    {
        if (!iamfix)
        {
            iam = i;
        }
       
    }
    
    public void refresh()
    {
        skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        if (random)
        {
            Select = Random.Range(0, mat.Length);
        }
        if (mat.Length != 0 && bylevel)
        {
            Select = manage.me.inlevel;
           
        }
        if (incar)
        {
            Select = manage.me.incar;
        }
        if (inperso)
        {
            Select = manage.me.inperso;
      
        }
        if (take_mesh)
        {
            MeshRender = gameObject.GetComponentInChildren<MeshRenderer>();
        }
        if (meca != null && Ikobj != null)
        {
            var boneTransform = meca.GetBoneTransform(Ikpos);
            // Spawned at the bone's pose and parented to it so the object follows the animated
            // bone.
            gotmask = Instantiate(Ikobj, boneTransform.transform.position, boneTransform.transform.rotation);
            gotmask.transform.parent = boneTransform.transform;
        }
        if (MeshRender != null)
        {
            // Select is wrapped by mat.Length, so mat needs at least one entry here; Select 7 with
            // four materials gives mat[3].
            MeshRender.material = mat[Select % mat.Length];
            
        }
       
        // A weapon index of -1 (mask taken off) shows no mask and leaves the sprite as it is.
        if (obj_mask.Length != 0 && inweapon && manage.me.inweapon != -1)
        {
            obj_mask[manage.me.inweapon % obj_mask.Length].SetActive(true);
        }
        if (create_weapon)
        {

            // set_mask first destroys whatever gotmask holds, including a bone mask spawned above,
            // and with -1 leaves no mask at all.
            set_mask(manage.me.inweapon);
        }
        if (skin != null)
        {
            set_this_mat(Select);
        }
        if (set_textue != string.Empty)
        {
            // Assigns a random entry of texture_for_mat to the shader property of this_mat named
            // by set_textue.
            this_mat.SetTexture(set_textue, texture_for_mat[Random.Range(0, texture_for_mat.Length)]);
        }
        if (img != null)
        {
            if (random)
            {
                set_random_sprite();
            }
            if (bylevel)
            {
                set_sprite_by_level();
            }
            if (inperso)
            {
                set_this_sprite(spr[manage.me.inperso % spr.Length]);
            }
            if (inweapon && manage.me.inweapon != -1)
            {
                set_this_sprite(spr[manage.me.inweapon % spr.Length]);
            }
        }
    }
    public void set_sprite_by_level()
    {
        img.sprite = spr[manage.me.inlevel % spr.Length];
    }
    public void set_this_sprite(Sprite sp)
    {
        img.sprite = sp;
    }
    public void set_random_sprite()
    {
        img.sprite = spr[Random.Range(0, spr.Length)];
    }
    public void addpoids(int poids)
    {
        // Weights 1 and 2 are truncated to int, shifted by poids and clamped to 0 to 100: 95 with
        // poids 10 becomes 100.
        int one = (int)skin.GetBlendShapeWeight(1);
        int twoo = (int)skin.GetBlendShapeWeight(2);
        one = Mathf.Clamp(one + poids, 0, 100);
        twoo = Mathf.Clamp(twoo + poids, 0, 100);
        Debug.Log(twoo + "Trop rigolo" + one);
        skin.SetBlendShapeWeight(1, one);
        skin.SetBlendShapeWeight(2, twoo);
    }
    public void cacul_poids()
    {
        int final = 10;
        final += (int)skin.GetBlendShapeWeight(1);
        final += (int)skin.GetBlendShapeWeight(2);
    }
    public void check()
    {
        if (onetime)
        {
            return;
        }
        onetime = true;
        // The bound stops one short of blendShapeCount, so a mesh with 5 blend shapes gets sliders
        // for indices 0 to 3.
        for (int i = 0; i < mesh.blendShapeCount - 1; i++)
        {
            blend.Add(0);
            GameObject gi = Instantiate(slide.gameObject);
            gi.transform.SetParent(Root.transform);
            gi.transform.localScale = Vector3.one;
            Slider go = gi.GetComponent<Slider>();
            go.gameObject.SetActive(true);
            // slide_Update parses this name back into the blend shape index, so the name must stay
            // a plain number.
            go.gameObject.name = i.ToString();
            Debug.Log("Ok" + i);
            // A fresh copy per iteration; C# shares the for loop variable across iterations, so
            // the lambda would otherwise see its final value.
            int nextaaaa = i;
            Text te = gi.GetComponentInChildren<Text>();
            te.text = mesh.GetBlendShapeName(i);
            go.onValueChanged.AddListener((float a) => { slide_Update(nextaaaa, go); });
        }
    }
  
    public void set_skin()
    {
        
    }
   
    public void destroy_mask()
    {
        if (gotmask != null)
        {
            Destroy(gotmask);
            
        }
        manage.me.inweapon = -1;
    }
    public void set_mask(int select)
    {
        if (gotmask != null)
        {
            Destroy(gotmask);
        }
        if (select == -1)
        {
            return;
        }
        Debug.Log("select" + select);
        var prefab = obj_mask[select % obj_mask.Length];
        gotmask = Instantiate(prefab, transform.position, transform.rotation);
        gotmask.transform.parent = transform;
        // Passes iam to a Set_iam method on the new object if one exists, such as
        // Help_Active.Set_iam; without a receiver nothing happens.
        gotmask.SendMessage("Set_iam", iam, SendMessageOptions.DontRequireReceiver);
        gotmask.transform.localScale = prefab.transform.localScale;
        manage.me.inweapon = select;
    }
    public void change_mask()
    {
        if (gotmask != null)
        {
            Destroy(gotmask);
        }
        // Steps forward and wraps: with three masks, index 2 goes to 0, and -1 goes to 0.
        int selec = (manage.me.inweapon + 1) % obj_mask.Length;
        Debug.Log("select" + selec);
        var prefab = obj_mask[selec];
        gotmask = Instantiate(prefab, head.transform.position, head.transform.rotation);
        gotmask.transform.parent = head.transform;
        gotmask.transform.localScale = prefab.transform.localScale;
        manage.me.inweapon = selec;
    }
    public void change_mask_moin()
    {
        if (gotmask != null)
        {
            Destroy(gotmask);
        }
        // C# % keeps the left operand's sign, so the length is added before the second modulo:
        // with three masks, 0 gives 2.
        int selec = ((manage.me.inweapon - 1) % obj_mask.Length + obj_mask.Length) % obj_mask.Length;
        var prefab = obj_mask[selec];
        gotmask = Instantiate(prefab, head.transform.position, head.transform.rotation);
        gotmask.transform.parent = head.transform;
        gotmask.transform.position += prefab.transform.position;
        gotmask.transform.eulerAngles += prefab.transform.eulerAngles;
        gotmask.transform.localScale = prefab.transform.localScale;
        manage.me.inweapon = selec;
        
    }
    public void set_mat_random()
    {
        skin.material = mat[Random.Range(0, mat.Length)];
    }
    public void set_mat()
    {
        skin.material = mat[manage.me.inlevel % mat.Length];
    }
    public void set_this_mat(int me)
    {
        skin.material = mat[me % mat.Length];
    }

    public void change_mat()
    {
        // Advances the shared character counter and stores it back, so with three materials
        // inperso 2 becomes 0 and selects mat[0].
        int selec = (manage.me.inperso + 1) % mat.Length;
        manage.me.inperso = selec;
        skin.material = mat[manage.me.inperso];
    }
    public void slide_Update(int iam, Slider slid)
    {
        Debug.Log(slid.name + "Slide Update" + iam);
        // The index comes from the slider's name, not the iam argument; a non-integer name makes
        // int.Parse throw.
        int s = int.Parse(slid.name);
        skin.SetBlendShapeWeight(s, slid.value);
        blend[s] = (int)slid.value;     
    }
    void Update()
    {
      
        
    }
}
