/*
 * Tints a scene from colour palettes: restart_ambiance picks one base colour, at random or by
 * manage.me.inlevel, derives darker, lighter and jittered variants, and applies them to the light,
 * fog, camera background, materials and sprites. It also starts a self-repeating random sound
 * loop. When Active_Update is set, Update picks a palette entry from the camera's distance to the
 * origin and eases the light, fog and ambient colour toward it each frame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ambiance : MonoBehaviour
{
    public bool onstart;

    public float lerp_dark_light = 0.1f;
    public Color Darker;
    public Color Lighter;
    public Color[] collight;
    public Color[] colambiance;
    public Color[] colfog;
    public Material[] mat;
    public Material[] sky;
    public Light lighting;
    public bool random;
    public Material matmap;
    public Texture2D[] colormat;
    public bool change_ambiance;
    public bool change_fog;
    public bool change_sky;
    public bool change_Backround_Camera;
    public Color cfog;
    public Color maincolor;
    public Color cdark;
    public Color clight;
    public Color crand;
    public SpriteRenderer[] sprite_color;
    public Material[] mat_color;
    public List<Color> RandColor;
    public float distance_change = 75f;
    public List<Texture2D> TextureMat;
    public bool Active_Update;
    public List<AudioSource> son;
    public Vector2 playsound;
    public bool use_colight;
    public bool use_colambiance;
    public bool use_colfog;
    public Color[] main_color;
    public float lerp;
    public int select;
    public Shader shade;
    int lastselect;
    public GameObject mesh;
    void Start()
    {
        if (onstart)
        {
            restart_ambiance();
        }
        if (Active_Update)
        {
            Texture2D next = TextureMat[select % TextureMat.Count];
            Texture2D before = TextureMat[(select + 1) % TextureMat.Count];
           
        }
    }
    
    void restart_ambiance()
    {
        // If several use_ flags are true, the last assignment wins, so colfog takes priority; with
        // none set main_color keeps its serialized value.
        if (use_colight)
        {
            main_color = collight;
        }
        if (use_colambiance)
        {
            main_color = colambiance;
        }
        if (use_colfog)
        {
            main_color = colfog;
        }
        if (random)
        {
            cfog = main_color[UnityEngine.Random.Range(0, main_color.Length)];
            if (change_sky)
            {
                RenderSettings.skybox = sky[UnityEngine.Random.Range(0, sky.Length)];
            }
        }
        else 
        {
            if (change_sky)
            {
                // By level the sky and colour wrap around their arrays, so level 5 with three
                // skies uses sky[2].
                RenderSettings.skybox = sky[manage.me.inlevel % sky.Length];
            }
            cfog = main_color[manage.me.inlevel % main_color.Length];
        }
        maincolor = cfog;
        cdark = Color.Lerp(maincolor, Darker, lerp_dark_light);
        clight = Color.Lerp(maincolor, Lighter, lerp_dark_light);
        // Each channel is jittered by up to 0.1 either way and clamped to 0 to 1, then blended in
        // by lerp_dark_light: red 0.5 jittered to 0.58 with 0.1 gives 0.508.
        crand = Color.Lerp(maincolor, new Color(Mathf.Clamp(maincolor.r + UnityEngine.Random.Range(-0.1f, 0.1f), 0f, 1f), Mathf.Clamp(maincolor.g + UnityEngine.Random.Range(-0.1f, 0.1f), 0f, 1f), Mathf.Clamp(maincolor.b + UnityEngine.Random.Range(-0.1f, 0.1f), 0f, 1f)), lerp_dark_light);
        // RandColor is appended to, not cleared, so its serialized entries and colours from
        // earlier calls stay in the pool.
        RandColor.Add(cdark);
        RandColor.Add(clight);
        RandColor.Add(crand);
        if (lighting != null)
        {
            lighting.color = Color.Lerp(cfog, Color.white, 0.5f);
        }
        if (change_fog)
        {
            RenderSettings.fogColor = cfog;
        }
        if (change_Backround_Camera)
        {
            Camera.main.backgroundColor = cfog;
        }
        foreach (var item in mat_color)
        {
            item.color = RandColor[UnityEngine.Random.Range(0, RandColor.Count)];
        }
        if (sprite_color.Length > 0)
        {
            foreach (var item in sprite_color)
            {
                item.color = RandColor[UnityEngine.Random.Range(0, RandColor.Count)];
            }
        }
        if (playsound != Vector2.zero)
        {

            // Only scheduled when playsound is non-zero; the float Range picks a delay between x
            // and y seconds.
            Invoke("doson", UnityEngine.Random.Range(playsound.x, playsound.y));
        }
    }
    public void doson()
    {
        AudioSource sn = son[UnityEngine.Random.Range(0, son.Count)];
        sn.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        sn.volume = UnityEngine.Random.Range(0.6f, 0.8f);
        if (!sn.isPlaying)
        {
            sn.Play();
        }
        
        Invoke("doson", UnityEngine.Random.Range(playsound.x, playsound.y));
    }
    public float now;
    void Update()
    {
        if (!Active_Update)
        {
            return;
        }
        // With distance_change 75 and the camera 180 units from the origin, dist is 2.4, so select
        // is 2 and lerp is 0.4.
        float dis = Vector3.Distance(Camera.main.transform.position, Vector3.zero);
        float dist = dis / distance_change;
        float di5st = Mathf.Floor(dist);
        lerp = Mathf.Abs(di5st - dist);
        select = (int)di5st;
       
        
        // The band index is offset by the level and wraps, so each new band moves one entry
        // further along colambiance.
        cfog = colambiance[(manage.me.inlevel + select) % colambiance.Length];
        // Easing by lerp times deltaTime each frame moves a fraction of the remaining gap, faster
        // toward the far edge of a band.
        maincolor = Color.LerpUnclamped(maincolor, cfog, lerp * Time.deltaTime);
        if (lighting != null)
            lighting.color = Color.LerpUnclamped(lighting.color, Color.LerpUnclamped(cfog,Lighter, lerp_dark_light), lerp * Time.deltaTime);

        if (change_fog)
            RenderSettings.fogColor = Color.LerpUnclamped(RenderSettings.fogColor, cfog, lerp * Time.deltaTime);
        if (change_ambiance)
            RenderSettings.ambientSkyColor = Color.LerpUnclamped(RenderSettings.ambientSkyColor, cfog, lerp * Time.deltaTime);
        
           
        if (lastselect != (int)di5st)
        {
            Texture2D next = TextureMat[select % TextureMat.Count];
            Texture2D before = TextureMat[(select + 1) % TextureMat.Count];
            lastselect = (int)di5st;
        }

    }
}
