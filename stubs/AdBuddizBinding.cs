// Stand-in for the AdBuddiz SDK's binding (an ad service, not rebuilt): it prints what the SDK would do.
using UnityEngine;

public static class AdBuddizBinding
{
    public static void cacheAds()
    {
        Debug.Log("AdBuddiz: caching ads");
    }

    public static void showToast(string text)
    {
        Debug.Log("AdBuddiz toast: " + text);
    }
}
