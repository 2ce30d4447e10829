/*
 * Component with no members, marked to run in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RagDollHelp : MonoBehaviour


{
  
}
