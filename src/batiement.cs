/*
 * Holds a building level, 1 by default.
 */
using UnityEngine;

public class batiement : MonoBehaviour
{
    public int level = 1;
}
