/*
 * Central sound player, kept across scene loads by DontDestroyOnLoad and reached through the
 * static me. Start routes every child AudioSource into the mixer's first "sfx" group. play_sound
 * picks a random source from the All entry whose index equals the Sonnore value and plays its clip
 * with slightly random pitch and volume. oneshot and sound_click play fixed sources, and
 * slow_musique fades the Muse volume toward a target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class Sonman : MonoBehaviour
{


    [System.Serializable]
    public class all_son
    {
        public Sonnore typ;
        public List<AudioSource> son;
    }
    /// <summary>
    /// Indexed by the integer value of Sonnore, so the entry order must match the enum; typ is
    /// never consulted.
    /// </summary>
    public List<all_son> All;

    public AudioMixer mix;

    AudioSource musique;

    public float musique_volume;

    float next_musique_volume;

    public static Sonman me { get; private set; }

    public Vector2 range_volume;
    public Vector2 range_pitch;

    [Header("Sound")]
    public AudioSource son_take_bonus;
    public AudioSource son_push_bonus;
    public AudioSource son_bonus;
    public AudioSource son_best;

    public AudioSource action;
    public AudioSource buy;
    public AudioSource buynot;
    public AudioSource boost;
    public List<AudioSource> sonatk;
    public List<AudioSource> sonhit;
    public List<AudioSource> sonbonus;
    public List<AudioSource> sonclick;

    [Header("Musique")]
    public AudioSource Muse;

    public AudioClip son_menu;
    public AudioClip son_game;

    public bool force_play;

    public bool debug;
    private void Awake()
    {
        me = this;
        DontDestroyOnLoad(this);
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnLevelChange;
    }

    void Start()
    {
        AudioSource[] aud = gameObject.GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < aud.Length; i++)
        {
            // Takes element 0 of the matches, so mix needs at least one group matching "sfx" or
            // this throws.
            aud[i].outputAudioMixerGroup = mix.FindMatchingGroups("sfx")[0];
        }


    }


    public void slow_musique(float o)
    {
        // Each call starts another grow_muse. All runs share this target field, so they all move
        // toward the latest value.
        next_musique_volume = o;
        StartCoroutine("grow_muse");
    }

    IEnumerator grow_muse()
    {
        int x = 0;
        while (next_musique_volume != musique_volume)
        {
            // Moves 0.01 per frame, so going from 1 to 0.5 takes 50 frames. MoveTowards lands
            // exactly on the target once within one step, which lets the equality test end the
            // loop.
            musique_volume = Mathf.MoveTowards(musique_volume, next_musique_volume, 0.01f);

            Muse.volume = musique_volume;
            yield return new WaitForSeconds(0);
        }

        yield return new WaitForSeconds(0);
    }
    public void oneshot(sonone so)
    {
        AudioSource aud = null;

        if (so == sonone.click)
        {
            aud = action;
        }
        if (so == sonone.buy)
        {
            aud = buy;
        }
        if (so == sonone.buynot)
        {
            aud = buynot;
        }
        // Money reuses the click source.
        if (so == sonone.money)
        {
            aud = action;
        }

        if (aud != null)
        {
            aud.Play();
        }
    }

    void sample()
    {
        me.play_sound(Sonnore.atk, transform.position);
        me.play_sound(Sonnore.bonus, transform.position);
        me.play_sound(Sonnore.click, transform.position);
        me.play_sound(Sonnore.hit, transform.position);
    }
    void Update()
    {
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelChange;
    }

    private void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnLevelChange;
    }

    public void OnLevelChange(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Menu")
        {
        }
    }

    public void sound_click()
    {
        if (son_push_bonus != null)
        {
            son_push_bonus.Play();
        }
    }


    public void play_sound(Sonnore so, Vector3 pp = default(Vector3))
    {
        if (so == Sonnore.none)
        {
            return;
        }

        List<AudioSource> ra = null;
        AudioSource aud = null;

        int no = (int)(so);

        // Throws when the value of so is past the end of All.
        ra = All[(int)(so)].son;

        if (ra.Count == 0)
        {
            return;
        }

        aud = ra[Random.Range(0, ra.Count)];

        {
            // A source that is still playing is skipped, so rapid repeats of one sound are dropped
            // unless force_play is set. PlayOneShot lets forced plays overlap.
            if (!aud.isPlaying || force_play)
            {

                // Pitch and volume are set on the source itself and stay until its next play.
                aud.pitch = Random.Range(0.9f, 1.1f);
                aud.volume = Random.Range(0.6f, 0.8f);


                aud.PlayOneShot(aud.clip);

            }
        }
    }

}
