/*
 * Boss stats, with vie at 100 by default; dead destroys its object.
 */
using UnityEngine;

public class gBoss : MonoBehaviour
{
    public int vie = 100;
    public int def;
    public int atk = 1;

    public void dead()
    {
        Destroy(gameObject);
    }
}
