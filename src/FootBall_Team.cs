using UnityEngine;

public class FootBall_Team : MonoBehaviour
{
    public bool ready;
    public FootBall_Gardien WhoPlay;

    public void Shoot(GameObject player)
    {
    }

    public void passe(GameObject player)
    {
    }

    public void Set_All(foot f)
    {
        foreach (FootBall_Gardien g in FindObjectsOfType<FootBall_Gardien>())
        {
            g.ff = f;
        }
    }
}
