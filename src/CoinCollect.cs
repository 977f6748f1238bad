/*
 * Spins a coin and, when a Player-tagged object enters its trigger, removes it, adds one to the
 * saved Coins and CoinsGame counters, and plays sound and particles on Coin Sounds.
 */
using UnityEngine;


public class CoinCollect : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Coins Being Collected
		PlayerPrefs.SetInt("CoinsGame",0);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
		
		// Destroy takes effect after this frame, so the counting and effects below still run.
		Destroy(gameObject);
		int coins;
		int coinsGame;
		coins = PlayerPrefs.GetInt ("Coins");
		
		coinsGame = PlayerPrefs.GetInt ("CoinsGame",0);
		
		coinsGame = coinsGame + 1;
		coins = coins + 1;
		
		PlayerPrefs.SetInt ("Coins",coins);
		PlayerPrefs.SetInt ("CoinsGame", coinsGame);
		GameObject.Find ("Coin Sounds").GetComponent<AudioSource>().Play ();
	    GameObject.Find ("Coin Sounds").GetComponent<CoinScript>().CallParticle();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
				transform.Rotate(0, 2, 0);
		
		
	}
}
