using UnityEngine;
using System;

public class test_void : MonoBehaviour {
	[draw_voi(typeof(test_void))]
	public string easy;
	[draw_var(typeof(test_void))]
	public string ddd;
	public super  delint;
	public float cc;
	public Vector3 vv;
	public int Check = 5;
	public int ReTurn()
	{
		return Check;
	}
	
	// Use this for initialization
	void Start () {

		// Builds a delegate to ReTurn by reflection; it must match the signature of super.
		Type myType = typeof(test_void);

		// Get the MethodInfo of the method you want to create a delegate for.
		System.Reflection.MethodInfo mi = myType.GetMethod("ReTurn");


		delint = Delegate.CreateDelegate(typeof(super), this, mi) as super;
		Debug.Log( delint());

		// easy must name an int field of this class, or the cast and lookup fail.
		System.Reflection.FieldInfo info1 = this.GetType().GetField(easy);
		Debug.Log((int)(info1.GetValue(this)));

		// Times 10000 reflective field reads.
		DateTime dt = DateTime.Now;
		SomeFunction();
		DateTime dt2 = DateTime.Now;
		TimeSpan  ts = dt2.Subtract(dt);
		Debug.Log("Duration in milliseconds: " + ts.TotalMilliseconds);
	
	}


	public void SomeFunction(){
		
		for(int g =0;g<10000;g++ ){
			this.GetType().GetField(easy).GetValue(this);
		}		  
	}

	// Update is called once per frame
	void Update () {
		
	}
}
