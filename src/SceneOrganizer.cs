/*
 * Runs one level of play. Awake picks a random season object and skybox, Start reads the current
 * level from PlayerPrefs to set the countdown, and callPlace then moves the player to that level's
 * checkpoint. Update counts the timer down until it runs out, which calls GameLoseCheck, or until
 * GameWinCheck sets ref_winBool. The check methods show the win, lose and pause panels, and the
 * button handlers restore Time.timeScale before reloading this scene or loading the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class SceneOrganizer : MonoBehaviour
{


	[Header("Gameobject")]
	public GameObject ref_GamePlayUi;
	public GameObject[] ref_Char;
	public GameObject ref_LevelMeta;
	public GameObject ref_Player;
	public GameObject ref_Win;
	public GameObject ref_Lose;
	public GameObject ref_Pause;
	public GameObject ref_Loading;
	public GameObject ref_score;
	public GameObject ref_Sound;
	public GameObject ref_Gun;
	public Transform[] ref_CheckPoint;
	public float[] ref_LevelYRot;
	public float[] ref_timegame;
	public float ref_Time;

	public Text ref_TimeGa;
	public  Text ref_Level;
	public  Text ref_CoinsTxt;
	public GameObject ref_Niddle;

	public GameObject ref_Particle;
	public GameObject ref_Loadingg;

	public Material[] ref_sky;
	public GameObject[] ref_seasons;

    [HideInInspector]
	public bool ref_winBool;

     
    void Awake ()
    {
		ref_winBool = false;
		int charnumber = PlayerPrefs.GetInt("SelectPlayer",0);
		ref_Loadingg.SetActive(false);
		// With int bounds the upper bound is excluded, so rannumber is 0 to 4; it also indexes
		// ref_sky, which needs five entries.
		int rannumber = Random.Range(0,5);
		if(rannumber == 0)
		{
			ref_seasons[2].SetActive(true);

		}
		else if(rannumber == 1)
		{
			ref_seasons[1].SetActive(true);

		}
		else if(rannumber == 2)
		{
			ref_seasons[2].SetActive(true);

		}
		else if(rannumber == 3)
		{
			ref_seasons[0].SetActive(true);

		}
		else if(rannumber == 4)
		{
			ref_seasons[1].SetActive(true);

		}
		RenderSettings.skybox = ref_sky [rannumber];
	
    }

	

	void Start ()
	{
		int levelnum = PlayerPrefs.GetInt("Levelno",1);

		// Levelno counts from 1, so level 3 reads ref_timegame[2]; ref_CheckPoint and
		// ref_LevelYRot use the same indexing.
		ref_Time = ref_timegame[levelnum-1];
		ref_Level.text = "Level "+(levelnum);
		if(PlayerPrefs.GetInt("music")==1)
		{
			ref_Sound.GetComponent<AudioSource>().enabled = false;
		}

		ref_Win.SetActive (false);
		ref_Lose.SetActive (false);
		ref_Pause.SetActive (false);

		// Placement runs 0.3 seconds later, so callPlace can find an E36(Clone) object if one
		// exists by then.
		Invoke("callPlace",0.3f);

	 }

	public void callPlace ()
	{
		// If none is found, the ref_Player assigned in the inspector is placed instead.
		if(GameObject.Find("E36(Clone)")){
			ref_Player = GameObject.Find("E36(Clone)");
		}

		int levelnum = PlayerPrefs.GetInt("Levelno",1);

		ref_Player.transform.position = ref_CheckPoint[levelnum - 1].transform.position;
		// Only the Y rotation is replaced; X and Z keep their current values.
		ref_Player.transform.eulerAngles = new Vector3(ref_Player.transform.eulerAngles.x, ref_LevelYRot[levelnum - 1],ref_Player.transform.eulerAngles.z);

		}

	public void Game ()
	{
		Time.timeScale = 1;
		ref_Loading.SetActive (false);
		ref_score.SetActive (true);
		ref_Gun.SendMessage("SelectGun");

		ref_Win.SetActive (false);
		ref_Lose.SetActive (false);
		ref_Pause.SetActive (false);

	}

	public void GameWinCheck ()
	{
		ref_Niddle.SetActive(false);
		GameObject.Find("Background Sounds").GetComponent<AudioSource>().Stop();
		GameObject.Find("Win Sounds").GetComponent<AudioSource>().Play();
		ref_GamePlayUi.SetActive (false);

		int lvlcheck=PlayerPrefs.GetInt("Levelno");
		lvlcheck++;
		// unlock only rises: after winning level 4, lvlcheck is 5, and unlock becomes 5 unless it
		// is already higher.
		if(lvlcheck>PlayerPrefs.GetInt("unlock"))
		{
			PlayerPrefs.SetInt("unlock", lvlcheck);
		}
		Debug.Log("Unlock: "+PlayerPrefs.GetInt("unlock"));

		// This stops the Update countdown, so time running out cannot trigger a loss after a win.
		// The win panel appears 4 seconds later.
		ref_winBool = true;
		Invoke("DelayWin",4);

	}

	void DelayWin (){
		ref_Win.SetActive (true);
	}


	public void GameLoseCheck ()
	{
		ref_Niddle.SetActive(false);
		ref_Lose.SetActive (true);
	}

	public void GamePauseCheck ()
	{
		ref_Niddle.SetActive(false);
		// With timeScale at 0, Time.deltaTime is 0, so the Update timer stops while paused.
		Time.timeScale = 0;
		Debug.Log("ssssssssssssssssssssssssssssss");
		ref_Pause.SetActive (true);
	}


	public void NextButton ()
	{
		GameObject.Find("GameObjectAds").SendMessage("ShowAdReward");
		int levelnum = PlayerPrefs.GetInt ("Levelno", 1);
		levelnum = levelnum+ 1;
		// After the last level, next replays it: the level arrays have no entry beyond it.
		if(levelnum > ref_timegame.Length) levelnum = ref_timegame.Length;
		PlayerPrefs.SetInt ("Levelno", levelnum);
		// Time.timeScale is global and persists across scene loads, so it is reset here before
		// reloading.
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		
		
	}

	public void ResumeGame ()
	{
		ref_Niddle.SetActive(true);
		Time.timeScale = 1;
		ref_Pause.SetActive (false);
	}


	public void MainMenuPannel ()
	{
		GameObject.Find("GameObjectAds").SendMessage("ShowVideo");
		
		
		Time.timeScale = 1;
		SceneManager.LoadScene ("MainMenu");
		ref_Pause.SetActive (false);
		ref_Loadingg.SetActive(true);

	}
	

	public void RetryPannel ()
	{
		GameObject.Find("GameObjectAds").SendMessage("ShowVideo");
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		ref_Loadingg.SetActive(true);
		}



	public void ShowParticle(){
		ref_Particle.SetActive(true);
		Invoke("ResetPaticle",1.0f);
		
	}

	public void ResetPaticle(){
		ref_Particle.SetActive(false);
		
	}

	void Update ()
	{
		if(ref_Time>0 && !ref_winBool)
		{
			ref_Time -= Time.deltaTime;
			// Mathf.Round shows whole seconds, so 12.6 displays as 13.
			ref_TimeGa.text = ""+Mathf.Round(ref_Time);
			ref_CoinsTxt.text = ""+PlayerPrefs.GetInt("CoinsGame");

			// The loss fires once. After ref_Time drops to zero or below, the outer condition
			// fails and this block no longer runs.
			if(ref_Time<=0)
			{
				GameLoseCheck();
			}
		}
	}

}
