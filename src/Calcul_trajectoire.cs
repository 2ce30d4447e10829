/*
 * Predicts each physics step the path the ball would take from this object's position along the
 * ball's direction, and draws part of that path. Each segment advances by about segmentScale
 * units, bends under gravity when use_gravity is set, and bounces off colliders in `layer` found
 * by raycasts. The points are rebuilt into `segments` on every call. Only the points reached after
 * Max_Collide hits go to the LineRenderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class Calcul_trajectoire : MonoBehaviour {

    public LineRenderer sightLine;
    public Vector3[] segments = new Vector3[0];
    public float Strength;
    public bool use_gravity;
    public Ballon ball;
    public int Max_Collide;
    public int segmentCount = 20;
    public float segmentScale = 1f;
    private Collider _hitObject;

    public LayerMask layer;




    /// <summary>
    /// Holds the collider struck by the last hit of the most recent simulation, or null when that
    /// run hit nothing, since each run clears it first.
    /// </summary>
    public Collider hitObject
    {
        get{ return _hitObject; }
    }

    void FixedUpdate()
    {


        simulatePath();
    }



    private void simulatePath()
    {
        segments = new Vector3[segmentCount];
        segments[0] = transform.position;


        // Gives the starting step velocity; in FixedUpdate, Time.deltaTime equals the fixed
        // physics step.
        Vector3 segVel = ball.direction * Strength * Time.deltaTime;
        _hitObject=null;
        int Collide = 0 ;

        List<Vector3> Thisis = new List<Vector3>();

        for (int i = 1; i < segmentCount; ++i)
        {

            // Gives the time this step needs to cover segmentScale. For example, at speed 2 with
            // segmentScale 1 it is 0.5, so the point moves 1 unit. A zero velocity gives 0 and the
            // point stays put.
            float timec = segVel.sqrMagnitude != 0 ? segmentScale / segVel.magnitude : 0;

            Vector3 ot = Physics.gravity;

            if(!use_gravity)
            {
                ot = Vector3.zero;
            }

            segVel += ot * timec;
            RaycastHit hit;

            // Only looks one segment length ahead along the current velocity.
            if (Physics.Raycast(segments[i - 1], segVel, out hit, segmentScale, layer))
            {

                _hitObject = hit.collider;
                Collide++;

                segments[i] = segments[i - 1] + segVel.normalized * hit.distance;

                // Example: with Max_Collide 0 every point from segments[1] on is drawn, and
                // segments[0] never is.
                if (Collide >= Max_Collide)
                {


                    Thisis.Add(segments[i]);
               

                }

                // Takes back the gravity for the part of the step not travelled, then mirrors the
                // velocity about the surface normal.
                segVel -= ot * (segmentScale - hit.distance) / segVel.magnitude;

                segVel = Vector3.Reflect(segVel, hit.normal);
            }
            else
            {
                segments[i] = segments[i - 1] + segVel * timec;

                if (Collide >= Max_Collide)
                {


                    Thisis.Add(segments[i]);


                }
            }
        }




        if (sightLine != null)
        {

            Color sightStartColor = Color.green;
            Color sightEndColor = Color.blue;
            sightStartColor.a = 1;
            sightEndColor.a = 0;
            sightLine.SetColors(sightStartColor, sightEndColor);
            // Sizes the line to the collected points, so it is empty when fewer than Max_Collide
            // hits occurred.
            sightLine.SetVertexCount(Thisis.Count);


            for (int i = 0; i < Thisis.Count; i++)
            {

                sightLine.SetPosition(i,Thisis[i]);
            }








        }

        



    }

}
