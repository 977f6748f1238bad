/*
 * Finds the coin pickup particle object one second after start and hides it, then CallParticle
 * shows it for 0.6 seconds.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	
	public GameObject ref_Particle;

	// Use this for initialization
	void Start () {
		Invoke("FindCoin",1);
	}

	public void FindCoin(){
		ref_Particle = GameObject.Find("FX_pickup_coin");
		ref_Particle.GetComponent<ParticleSystem>().playOnAwake = true;
		ref_Particle.SetActive(false);

	}

	public void CallParticle(){
		ref_Particle.SetActive(true);
		Invoke("ResetCallParticle",0.6f);
	}

	void ResetCallParticle(){
		ref_Particle.SetActive(false);
	}
}
