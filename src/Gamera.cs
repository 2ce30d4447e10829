/*
 * Drives a camera from the players in easy.me.inpot, which it gathers 1.5 seconds after Start.
 * Once the game is finished it narrows the field of view toward 42 and turns to face the winner.
 * In follow mode it tracks the player at index iam, sliding only along z and staying inside inbox.
 * Otherwise it frames the average ground position of the players and stays inside inmove. Each
 * Update, turning and moving step by Time.fixedDeltaTime times lerp_look or lerp_move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gamera : MonoBehaviour
{
    public class Pose
    {
        public Vector3 posi;
        public Vector3 euler;
    }

    
    

    public int iam;

    public bool follow;

    public List<Pose> pose;    

    public List<Transform> player ;

    public Vector3 Offset_look;
    public Vector3 Offset_move;

    

    public float lerp_look = 3;
    public float lerp_move = 3;


    public Collider inbox;
    public Collider inmove;
    public bool inverse_controle;

    public Camera cam ;




    IEnumerator Start()
    {
        cam = this.gameObject.GetComponent<Camera>();

        yield return new WaitForSeconds(1.5f);
        player.Clear();
        foreach (var item in easy.me.inpot)
        {
            if(item.perso!=null)
            {

              player.Add(item.perso.gameObject.transform);
            }
        }

        // Snaps the camera's z to the followed player's z at start and keeps its own x and y.
        if(follow && easy.me.inpot[iam].perso != null)
        {
            var p = easy.me.inpot[iam].perso.transform.position;
            p.x = transform.position.x ;
            p.y = transform.position.y ;
            this.transform.position = p;
        }
    }


    

    void Update()
    {
        

        if(easy.me!=null && easy.me.isfinish)
        {
            cam.fieldOfView = Mathf.MoveTowards(cam.fieldOfView,42,Time.fixedDeltaTime*5);
            
            var targetPosition = easy.me.inpot[easy.me.who_win].perso.transform.position;

            Vector3 targetDirection = targetPosition - this.transform.position;
            Quaternion q = Quaternion.LookRotation (targetDirection);
            transform.rotation = Quaternion.Lerp (transform.rotation,q,Time.fixedDeltaTime * lerp_look  ); 

            return;
        }
        
        if(this.follow)
        {
            
            if(easy.me.inpot[iam].perso==null)
            {
                return;
            }
            Vector3 targetPosition = easy.me.inpot[iam].perso.transform.position;

            Vector3 targetDirection = targetPosition + Offset_look - this.transform.position;
            Quaternion q = Quaternion.LookRotation (targetDirection);
            transform.rotation = Quaternion.Lerp (transform.rotation,q,Time.fixedDeltaTime * lerp_look  );

            // Keeping the camera's x and y makes it slide along z only, toward the player's z plus
            // Offset_move.
            targetPosition.x = transform.position.x;
            targetPosition.y = transform.position.y;

            var move = Vector3.MoveTowards(transform.position, targetPosition + Offset_move, Time.fixedDeltaTime * lerp_move);
            if(inbox!=null)
            {
                // ClosestPoint returns the point itself when it is inside the bounds, or else the
                // nearest point on them, so the camera never leaves the box.
                move= inbox.bounds.ClosestPoint(move);
                transform.position = move;
            }
            else
            {
                transform.position = move;
            }

            
        }
        else
        {
            if(player.Count==0)
                return ;
            int div = 0;
            Vector3 zero = Vector3.zero;
            for (int i = 0; i < player.Count; i++)
            {
                // Players below y = -3 are left out. Players at (0,5,10) and (4,0,2) average to
                // (2,0,6), because y is flattened to 0.
                if(player[i].position.y>-3)
                {
                    var cop = player[i].position;
                    cop.y = 0;
                    zero += cop;
                    div++;
                }
            }
            // If every player has fallen below the limit, there is no target and the camera holds
            // still.
            if(div==0)
                return ;
            Vector3 targetPosition = zero/div ;

            Vector3 targetDirection = targetPosition + Offset_look - this.transform.position;
            // LookRotation needs a non-zero direction, so a camera already at the target skips
            // turning and moving.
            if(targetDirection==Vector3.zero)
                return;
            Quaternion q = Quaternion.LookRotation (targetDirection);
            transform.rotation = Quaternion.Lerp (transform.rotation,q,Time.fixedDeltaTime * lerp_look  ); 

            var p = targetPosition + Offset_move;
            var move = Vector3.MoveTowards(transform.position, p, Time.fixedDeltaTime * lerp_move);
            if(inmove!=null)
            {
                move= inmove.bounds.ClosestPoint(move);
                transform.position = move;
            }
            else
            {
                transform.position = move;
            }
        }

        
    }




}
