/*
 * Moves a rigidbody vehicle forward each frame at a speed that keeps rising toward move_max. It
 * steers by easy.me.drag_x, and a boost adds extra speed that fades away. Every 0.5 s the score
 * gains speed / 500 until the game finishes. Any collision triggers the death skill and then
 * Finish while the game is unfinished. Trigger entries by the non-bot add combo and play a hit
 * sound.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class fakespeed : MonoBehaviour {

    public Rigidbody rig;

    public bool bot;
    public AnimationCurve curve;

    public int pos;

    public Animator ani;

    public float boost;

    public Skill ondead;

    public float move_max = 2000;
    public float speed = 100;
    public float rotation_speed = 15;
    public float speed_rotation = 5;

    public Button bt;

    public float tt;

    public float boost_bonus;

    public AudioSource son_boost;
    public ParticleSystem particle;

    public void Gauche()
    {
        // Turns only a fraction of the way toward a quarter turn left on each call, set by
        // speed_rotation × Time.deltaTime.
        var end = Quaternion.Euler(0, -90, 0);

        rig.MoveRotation(
        Quaternion.Lerp(rig.rotation, rig.rotation * end, speed_rotation * Time.deltaTime));

    }

    public void Droite()
    {


    }

    // Use this for initialization
    IEnumerator Start () {

        rig = transform.gameObject.transform.GetComponent<Rigidbody>();

        // Adds score every half second, starting half a second in.
        InvokeRepeating("score", 0.5f, 0.5f);

        yield return new WaitForSeconds(1);


    }

    public void score()
    {
        if (!easy.me.isfinish)
        {
            // The integer cast drops the fraction. Example: a speed of 1250 adds 2, and any speed
            // under 500 adds nothing.
            easy.me.score = easy.me.score + (int)(speed / 500);
        }
    }

    public void setboost()
    {
        // The boost fades by 600 per second, so a bonus of 1200 is gone after 2 s.
        boost = boost_bonus;
        son_boost.Play();
    }

    void LateUpdate()
    {
        var end = Quaternion.Euler(0, easy.me.drag_x, 0);


        // Turns part of the way toward a yaw of drag_x degrees. With speed_rotation 5 at 50 frames
        // per second, that is 10% of drag_x per frame.
        rig.MoveRotation(
        Quaternion.Lerp(rig.rotation, rig.rotation * end, speed_rotation * Time.deltaTime));

        tt = tt + Time.deltaTime;

        // Speed climbs 1.5 per physics step's worth of frame time (75 per second at the default
        // 0.02 s step), whatever the frame rate; capped at move_max.
        speed = Mathf.Clamp(speed + 1.5f * Time.deltaTime / Time.fixedDeltaTime, 0, move_max);

        if (easy.me.isfinish)
        {
            // Once finished, the speed is held at 250 each frame whatever the climb above gives.
            speed = 250;
        }


        // Velocity is scaled by the fixed physics step, not the frame time, so the travel speed
        // does not vary with frame rate.
        rig.velocity = transform.forward * Time.fixedDeltaTime * (speed + boost);

        boost = Mathf.MoveTowards(boost, 0, Time.deltaTime * 600);

    }

 

    void OnCollisionEnter(Collision collision)
    {
        if (!easy.me.isfinish)
        {
            // Fires the death skill before Finish, under the same unfinished check.
            ondead.Action();
        }

        if (!easy.me.isfinish)
        {
            easy.me.Finish();
        }
            





    }

    void OnTriggerEnter(Collider other)
    {
        // Only the player's vehicle, not a bot, counts trigger entries toward the combo.
        if (!bot)
        {
            Debug.Log("OnTriggerEnter");
            easy.me.combo++;
            Sonman.me.play_sound(Sonnore.hit, transform.position);

        }

        



    }



}
