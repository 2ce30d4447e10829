/*
 * A component with no members; being on an object is its only effect.
 */
using UnityEngine;

public class bouton : MonoBehaviour
{
}
