/*
 * Drives a charging animal: after Runs it moves left at its starting height, and its trigger
 * contacts decide what happens. Its first touch of the player ends the game unless scriptSemak2
 * reports lagiDibelakang. Meeting the object named Pemburu frees the monkey, slows time and points
 * the camera here; coroutines later restore both and stop the run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Badak : MonoBehaviour {
	public float speed;
	public bool isRun;
	public Semak scriptSemak1;
	public Semak scriptSemak2;
	public SmoothFollowCamera2D cameras;
	public GameObject kancil;
	public Animator menuAnim;
	public Animator Monyet;
	public UnityEngine.UI.Button GameOverFirstSelectedBtn;
	private bool nabrak;
	private bool nabrakKancil;
	public bool marah;
	private float posY;
	// Use this for initialization
	void Start () {
		// Time.timeScale is global and survives scene loads, so a run that ended frozen at 0
		// starts again at normal speed.
		Time.timeScale = 1;
		posY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		if (isRun) {
			transform.Translate(new Vector2(-speed*Time.deltaTime,0));
			// Keeps y at its starting value so only x changes.
			transform.position = new Vector2(transform.position.x,posY);
		}
		if (marah) {
			gameObject.GetComponent<Animator>().SetTrigger("Marah");
		}
	}

	public void Runs() {
		isRun = true;
		gameObject.GetComponent<Animator>().SetTrigger("Lari");
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "Pemburu") {
			Monyet.SetTrigger("Bebas");
		}
		if (col.gameObject.tag == "Player" && !nabrak) {
			nabrak = true;
			if (!scriptSemak2.lagiDibelakang) {
				menuAnim.SetTrigger("KancilMati");
				GameOverFirstSelectedBtn.Select();
				GameOverFirstSelectedBtn.GetComponent<Animator>().SetTrigger("Highlighted");
				col.gameObject.GetComponent<PlayerController>().Die();
				Cursor.visible = true;
				Cursor.lockState = CursorLockMode.None;
				// tarik sets timeScale to 0 before its first yield, so time stops during this
				// call.
				StartCoroutine("tarik");
			}
		}
		if (col.gameObject.name == "Pemburu" && !nabrakKancil) {
			nabrakKancil = true;
			cameras.smoothTime = 0.03f;
			cameras.target = gameObject.transform;
			// WaitForSeconds counts scaled time, so at 0.3 the 1.3 s wait in balikinCamera lasts
			// about 4.3 real seconds.
			Time.timeScale = 0.3f;
			StartCoroutine("Stoppp");
			StartCoroutine("balikinCamera");
		}
	}
	IEnumerator tarik() {
		Time.timeScale = 0;
		yield return null;
	}
	IEnumerator balikinCamera() {
		yield return new WaitForSeconds(1.3f);
		cameras.target = kancil.transform;
		Time.timeScale = 1;
	}

	IEnumerator Stoppp() {
		yield return new WaitForSeconds(5f);
		isRun = false;
		gameObject.GetComponent<Animator>().enabled = false;
	}
}
