// Stand-in for the ad network: each call prints what it did; no ad is shown.
using UnityEngine;

public class Ads : MonoBehaviour
{
	public void CacheFullscreenAd() => Debug.Log("Ads: fullscreen ad cached");
	public void ShowFullscreenAd() => Debug.Log("Ads: fullscreen ad shown");
	public void CacheMoreGames() => Debug.Log("Ads: more games cached");
	public void ShowMoreGames() => Debug.Log("Ads: more games shown");
}
