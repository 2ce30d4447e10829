/*
 * Plain bot data: a follow transform, life starting at 1, boss flag and iam.
 */
using UnityEngine;

public class bot : MonoBehaviour
{
    public Transform follow;
    public int life = 1;
    public bool boss;
    public int iam;
}
