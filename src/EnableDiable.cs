/*
 * Once first enabled, switches the first four ref_Array objects off and back on every second,
 * starting one second later.
 */
using UnityEngine;

public class EnableDiable : MonoBehaviour {
	public GameObject[] ref_Array;
	private bool OnceCorutine;
	// Use this for initialization
	void Awake () {
		CancelInvoke("ShowArray");
		
	}

	void OnEnable () {
		// The flag is never cleared, so later enables start no second repeat.
		if (!OnceCorutine) {
			OnceCorutine = true;
			InvokeRepeating("ShowArray", 1, 1);
		}
	}

	public void ShowArray()
	{
		for (int i = 0; i < 4; i++) {

			ref_Array[i].SetActive(false);
		
		}
		
		for (int i = 0; i < 4; i++) {

			ref_Array[i].SetActive(true);
		}
	
	}

	// Update is called once per frame
	void Update () {
		
		
		
	}
}
