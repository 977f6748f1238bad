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
		
		// Destroy takes effect at frame end, so the counting below still runs.
		Destroy(gameObject);
		int Coins1;
		int Coins2;
		Coins1 = PlayerPrefs.GetInt ("Coins");
		
		Coins2 = PlayerPrefs.GetInt ("CoinsGame",0);
		
		Coins2 = Coins2 + 1;
		Coins1 = Coins1 + 1;
		
		// Coins is the lasting total; CoinsGame counts this run only.
		PlayerPrefs.SetInt ("Coins",Coins1);
		PlayerPrefs.SetInt ("CoinsGame", Coins2);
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
