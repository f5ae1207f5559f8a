/*
 * Reloads the current scene when the player enters this trigger, showing an interstitial first,
 * and records in adsLoaded, reachable through the static instance, whether an interstitial has
 * finished loading.
 */
using UnityEngine;

public class CheckJatoh : MonoBehaviour {

    public static CheckJatoh instance;
    /// <summary>
    /// Set true only by onAdsLoaded; nothing in this class sets it back to false.
    /// </summary>
    [HideInInspector]public bool adsLoaded;
    private void OnEnable()
    {
        UM_AdManager.OnInterstitialLoaded += onAdsLoaded;
    }

    private void OnDisable()
    {
        UM_AdManager.OnInterstitialLoaded -= onAdsLoaded;
    }

    // Use this for initialization
    void Awake () {
        instance = this;	
	}

    void Start()
    {
        UM_AdManager.LoadInterstitialAd();
    }

    void onAdsLoaded()
    {
        adsLoaded = true;
    }

    void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            UM_AdManager.ShowInterstitialAd();
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
