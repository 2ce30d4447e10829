/*
 * A component with no members.
 */
using UnityEngine;

public class rez : MonoBehaviour
{
}
