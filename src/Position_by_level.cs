/*
 * At startup, offsets each object in obj using a random sequence seeded by the current level
 * index, so the same level index gives the same offsets.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Position_by_level : MonoBehaviour
{
    public GameObject[] obj;

    public Text txt;
    int tt;

    public Vector2 X;
    public Vector2 Y;
    public Vector2 Z;

    public bool ready;
    IEnumerator Start()
    {
        UnityEngine.Random.InitState(manage.me.inlevel);

        float last_y = 0;

        foreach (var i in obj)
        {
            Vector3 pos = i.transform.position;

            pos.x += Random.Range(X.x, X.y);
            // Height is the previous object's new height plus a step drawn from Y's range, so
            // objects stack; with Y (1,2), heights come out like 1.5, 3.2, 4.4.
            pos.y = last_y + Random.Range(Y.x, Y.y);
            pos.z += Random.Range(Z.x, Z.y);

            last_y = pos.y;

            i.transform.position = pos;
        }

        yield return new WaitForSeconds(1);
    }

    public void ok()
    {
    }

    void Update()
    {

    }

}
