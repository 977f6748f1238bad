// Stand-in for the ad service: it shows no ad, it logs which one it would show.
namespace UnityEngine.Advertisements
{
	public class AdsStandIn : MonoBehaviour
	{
		public void ShowAdReward() { Debug.Log("Ad: rewarded video"); }
		public void ShowVideo() { Debug.Log("Ad: video"); }
	}
}
