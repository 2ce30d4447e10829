/*
 * Estimates the object's speed each frame from its change of position and eases the Animator float
 * named by str toward it. The Animator is looked up in children on each frame until one is found.
 */
using UnityEngine;

public class MecaMagnitude : MonoBehaviour
{
    public Animator meca;
    public string str = "magnitude";
    public Vector3 last_pos;
    public Vector3 calcul_velocity;
    public float Magnitude;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (meca == null)
        {
            meca = gameObject.GetComponentInChildren<Animator>();
        }
        else
        {
            calcul_velocity = (transform.position - last_pos) / Time.deltaTime;
            Magnitude = calcul_velocity.magnitude;
            last_pos = transform.position;
            meca.SetFloat(str, Mathf.Lerp(meca.GetFloat(str), Magnitude, Time.deltaTime * 35));
        }
         
    }
}
