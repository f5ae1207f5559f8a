/*
 * Shows a promo image in a RawImage. GetMoreGames activates the object and, until one download
 * succeeds, starts a coroutine that fetches JSON from url, reads its "image" field and downloads
 * that image; either failure shows errorTexture. hideMyObject deactivates the object and restores
 * the starting texture if nothing has loaded yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class MoreGames : MonoBehaviour {

	bool isGet; 
	public GameObject rawImage;
	public Texture errorTexture;
	string image;
	public string url= "http://games-catalog.example/promo/";
	string url1;
	Texture defaultTexture;

	// Use this for initialization
	void Start () {
		// Captured before any download so that hideMyObject can put it back.
		defaultTexture = rawImage.GetComponent<RawImage> ().texture;
	}

	IEnumerator getMoreGames(){
		WWW www = new WWW (url);
		yield return www;

		if (www.isDone && www.error == null) {

			JSONNode N = JSON.Parse (www.text);

			image = N ["image"].Value;

			WWW www1 = new WWW (image);
			yield return www1;
			if (www1.isDone && www1.error == null) {
				rawImage.GetComponent<RawImage> ().texture = www1.texture;
				// Set only here, so later GetMoreGames calls skip the download and keep this
				// texture.
				isGet = true;
			} else {
				rawImage.GetComponent<RawImage> ().texture = errorTexture;
				www1 = null;
			}
		} else {
			rawImage.GetComponent<RawImage> ().texture = errorTexture;
			www = null;
		}


	}

	public void GetMoreGames(){
		this.gameObject.SetActive (true);
		if (!isGet) {
			StartCoroutine ("getMoreGames");
		}
	}

	public void hideMyObject(){
		this.gameObject.SetActive (false);
		if (!isGet) {
        rawImage.GetComponent<RawImage> ().texture = defaultTexture;
    }
    }

    // Update is called once per frame
    void Update () {

	}
}
