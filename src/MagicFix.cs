/*
 * In edit mode and play mode, each enable casts a ray down onto canBuildLayers, tilts the object
 * to the hit normal and sinks it off units along its new up axis.
 */
using UnityEngine;
[ExecuteInEditMode]
public class MagicFix : MonoBehaviour {

    public LayerMask canBuildLayers;
    public float off=1.5f;

    public void OnEnable()
    {
        RaycastHit hitGround;
        if(Physics.Raycast(transform.position, Vector3.down, out hitGround, Mathf.Infinity, canBuildLayers))
        {
            transform.rotation = Quaternion.FromToRotation(Vector3.up, hitGround.normal);
            transform.position = transform.position - (transform.up * off);
        }
    }
	void Start () {
	
	}
}
