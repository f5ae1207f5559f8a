/*
 * Handles pausing, restarting and scene loading. The Pause button toggles isPaused: pausing stops
 * time, frees the cursor, switches both menu images to pause sprites and shows the restart object.
 * Resuming undoes this, and one second later gantiGambarKeCobaLagi puts back the saved sprites.
 * StartLevel and StartLoading load a named scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelLoads : MonoBehaviour {

	public Sprite pauseImage;
	public Sprite resumeImage;
	public Image teksAtasGameObject;
	public Image teksBawahGameObject;
	private Sprite defaultPauseImage;
	private Sprite defaultResumeImage;
	public GameObject restart;

	private bool isPaused;
	public string levelName;
	/// <summary>
	/// Stays null until load runs; ActivateScene reads it.
	/// </summary>
	private AsyncOperation async = null;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Pause") && !isPaused) {
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
			isPaused = true;
			Time.timeScale = 0;
			Debug.Log("Paused");
			// The current sprites are saved so gantiGambarKeCobaLagi can put them back after the
			// resume animation; while that is still pending the pause sprites are up, and they are
			// not saved.
			if (teksAtasGameObject.sprite != pauseImage) {
				defaultPauseImage = teksAtasGameObject.sprite;
				defaultResumeImage = teksBawahGameObject.sprite;
			}
			teksAtasGameObject.sprite = pauseImage;
			teksBawahGameObject.sprite = resumeImage;
			gameObject.GetComponent<Animator>().SetTrigger("KancilMati");
			teksBawahGameObject.GetComponent<Button>().Select();

			restart.SetActive(true);


		} else if (Input.GetButtonDown("Pause") && isPaused) {
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
			isPaused = false;
			Time.timeScale = 1;
			gameObject.GetComponent<Animator>().SetTrigger("GakMati");
			// Invoke counts scaled time, so with timeScale back at 1 this waits one second and
			// lets the GakMati animation play before the sprites change back.
			Invoke("gantiGambarKeCobaLagi", 1f);
		}
	}

	public void StartLevel(string lvlName) {
		levelName = lvlName;
		StartLoading();
		Time.timeScale = 1;
	}

	public void restartLevel() {
		// While paused, this resumes the game with the same steps as the Pause button; only an
		// unpaused call reloads the current scene.
		if (isPaused) {
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
			isPaused = false;
			Time.timeScale = 1;
			gameObject.GetComponent<Animator>().SetTrigger("GakMati");
			Invoke("gantiGambarKeCobaLagi", 1f);
		}
		else {
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	public void restartLevel2() {
		Application.LoadLevel(Application.loadedLevel);
	}

	void gantiGambarKeCobaLagi() {
		
		restart.SetActive(false);
		teksAtasGameObject.sprite = defaultPauseImage;
		teksBawahGameObject.sprite = defaultResumeImage;
	}

	IEnumerator ActivateSceneDelay() {
		yield return new WaitForSeconds(1.7f);
		ActivateScene();
		yield return null;
	}

	public void StartLoading() {
		StartCoroutine("load");
		Time.timeScale = 1;
	}


	IEnumerator load() {
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		async = Application.LoadLevelAsync(levelName);
		// With activation allowed from the start, the new scene replaces this one as soon as it
		// has loaded.
		async.allowSceneActivation = true;
		yield return async;
	}

	public void ActivateScene() {
		async.allowSceneActivation = true;
	}
}
