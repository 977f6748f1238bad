/*
 * Zeroes local roll on a timer and caps the pitch at -35 degrees every frame. Disableme stops the
 * roll reset and makes the rigidbody kinematic.
 */
using UnityEngine;

public class FixAngle : MonoBehaviour {

public Vector3 ref_Vec;

	// Use this for initialization
void Start () {
	
	// The first reset runs after 3 seconds, then once per second.
	InvokeRepeating ("ResetZ" ,3, 1F);
	}
	
	public void ResetZ(){
	transform.localEulerAngles = new Vector3(transform.localEulerAngles.x , transform.localEulerAngles.y, 0f);

	}

public void Disableme(){
CancelInvoke ("ResetZ");
GetComponent<Rigidbody>().isKinematic = true;
}

	// Update is called once per frame
	void Update () {
	 float f = transform.localEulerAngles.x ;

	// Maps 0–360 to a signed angle, so 330 becomes -30.
	if (f > 180f) {
		f = -360f+f;
	}
	
		Debug.Log(f);
	
		if (f <= -35f) {
		
			transform.eulerAngles = new Vector3(-35f , transform.eulerAngles.y , 0f);
		Debug.Log("sassa");
		}
	}
}
