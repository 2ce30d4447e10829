/*
 * A ScriptableObject asset holding the settings for one attack: its animation and speed, the
 * effect, sound and projectile objects, timing, damage multiplier, direction, boost and curve.
 */
using UnityEngine;
public class sciptable : ScriptableObject {
    public string _name = "Normal";
    
    public AnimationClip animation;
    public float flichValue;

    public bool speedTuning;
    public float speedAnimation = 1;

    public GameObject attackFX;
    public AudioClip soundFX;
    public float attackTimer = .5f;
    public float multipleDamage = 1f;
    public Basic_anim.Direction_vector direct;
    public float boost;
    public bool ready;
    public GameObject shoot;
    public AnimationCurve curve;
}
