using UnityEngine;

public class GetButtonName1 : MonoBehaviour {
	public GameObject levellock;
	public GameObject Loading;
	// Use this for initialization
	void Start () {
	
	
	}
	
	public void LevelLockOk()
	{
		levellock.SetActive(false);
	}
	
	
	public void GetName(){
		
		string name = gameObject.name;
		// Object name must be the level number; non-numeric names throw.
		int intName = int.Parse(name);
		
		
		
		// Level 1 always opens; others need unlock at least their number.
		if(intName == 1){

			PlayerPrefs.SetInt("Levelno", intName);
			Loading.SetActive(true);
			Application.LoadLevel("FirstPerson");
		}
		
		else if(PlayerPrefs.GetInt ("unlock") >= intName){
			PlayerPrefs.SetInt("Levelno", intName);
			Loading.SetActive(true);
			Application.LoadLevel("FirstPerson");
		}
	
	else{
			levellock.SetActive(true);
		}
		
	}
	// Update is called once per frame
	void Update () {
	
	}

	
}
