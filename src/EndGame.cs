using UnityEngine;

public class EndGame : MonoBehaviour
{

    public string EndSceneName;
    private bool udahSelesai;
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
		// udahSelesai keeps later physics steps before the load from showing the ad or loading again.
		if (ColliderStay.gameObject.tag == "Player" && !udahSelesai)
		{
			udahSelesai = true;
			// Needs a CheckJatoh in the scene; the ad is skipped until its interstitial loads.
			if (CheckJatoh.instance.adsLoaded) {
                UM_AdManager.ShowInterstitialAd();
			}
            Application.LoadLevel(EndSceneName);
		}

    }
}
