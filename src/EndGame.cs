using UnityEngine;

public class EndGame : MonoBehaviour
{

    public string EndSceneName;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D ColliderStay)
    {
		if (ColliderStay.gameObject.tag == "Player")
		{
			// Needs a CheckJatoh in the scene; the ad is skipped until its interstitial loads.
			if (CheckJatoh.instance.adsLoaded) {
                UM_AdManager.ShowInterstitialAd();
			}
            Application.LoadLevel(EndSceneName);
		}

    }
}
