using UnityEngine;

/// <summary>
/// Drives the Animator's idle state manually by stepping its normalized time by speed each call.
/// </summary>
public class ForcePlayAnimation : MonoBehaviour
{

    Animator meca;
    float f;
    public float speed;
	// Use this for initialization
	void Start ()
	{
        meca = this.gameObject.GetComponent<Animator>();
        // Runs play every 0.02 s; a repeat rate of 0 would run it only once.
        InvokeRepeating("play",0,0.02f);
    }
    
    void play()
    {
        f += speed;
        meca.Play("idle",0,f);
        
    }
}
