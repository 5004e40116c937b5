/*
 * Caches ads on enable and toasts the cause of load failures.
 */
using UnityEngine;

public class AdBuddizListener : MonoBehaviour
{
	public void OnEnable()
    	{
        AdBuddizBinding.cacheAds () ;
    	}
 
	public void failToLoadAd(string cause)
	{
		AdBuddizBinding.showToast (cause) ;
	}
}
