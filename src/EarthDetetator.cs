/*
 * Logs the name of every collider that enters this trigger.
 */
using UnityEngine;

public class EarthDetetator : MonoBehaviour {

void OnTriggerEnter(Collider col){
	
	Debug.Log (col.gameObject.name);
	if(col.gameObject.name == "rigid_bike"){
	}

}


}
