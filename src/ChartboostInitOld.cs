/*
 * Singleton holding an app ID and signature set in the inspector, plus a private flag for whether
 * an interstitial is cached.
 */
using UnityEngine;

public class ChartboostInitOld : BMBSingleton<ChartboostInitOld>
{


    public string appID;
    public string appSignature;


    private bool hasCachedInterstitial = false;

	// Use this for initialization
	private void Start ()
	{
	    

    }

    public void CacheInterstitial()
    {

    }

    public void ShowInterstitial()
    {

    }
}
