using UnityEngine;

public class FootBall_Team : MonoBehaviour
{
    public bool ready;
    public FootBall_Gardien WhoPlay;

    // The keeper kicks the ball ahead; the other keepers then try to dive at it.
    public void Shoot(GameObject player)
    {
        Ballon ballon = FindObjectOfType<Ballon>();
        WhoPlay = player.GetComponent<FootBall_Gardien>();
        ready = true;
        ballon.Last_Player_Shoot = player;
        ballon.velo = player.transform.forward * 3;
        ballon.Shoot();
        foreach (FootBall_Gardien g in FindObjectsOfType<FootBall_Gardien>())
        {
            if (g != WhoPlay)
            {
                g.animationState = g.TryJump;
            }
        }
    }

    // The keeper throws the ball a short way ahead.
    public void passe(GameObject player)
    {
        Ballon ballon = FindObjectOfType<Ballon>();
        WhoPlay = player.GetComponent<FootBall_Gardien>();
        ballon.Last_Player_Shoot = player;
        ballon.velo = player.transform.forward * 1.5f;
        ballon.Pass();
    }

    public void Set_All(foot f)
    {
        foreach (FootBall_Gardien g in FindObjectsOfType<FootBall_Gardien>())
        {
            g.ff = f;
        }
    }
}
