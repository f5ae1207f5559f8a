using UnityEngine;
using System.Collections;

public class Buaya : MonoBehaviour {

	public GameObject player;
	public bool buayaDepan;
	public Animator menuAnim;
	private Animator anim;
	private Vector2 posAwal;
	public UnityEngine.UI.Button GameOverFirstSelectedBtn;

	private bool udahMatiBelom;
	// Use this for initialization
	void Start () {
		posAwal = transform.position;
		anim = gameObject.GetComponent<Animator>();
	}

	void FixedUpdate () {
		RaycastHit2D hit = Physics2D.Linecast(transform.position,player.transform.position, 1 << LayerMask.NameToLayer ("Player"));
		// These distance checks have empty bodies and change nothing.
		if (hit.distance < 15) {
			if (transform.position.x >= 38) {
			}
		}
		if (hit.distance > 10) {
		}
		// The linecast sees only the "Player" layer, so the distance is the gap to the deer;
		// a line that meets nothing gives no pounce.
		if (transform.position.y >= 16.78f && hit && hit.distance < 5.5f && buayaDepan) {
			anim.SetTrigger("Terkam");
		}
	}

	IEnumerator tarik() {
		yield return new WaitForSeconds(0.3f);
		menuAnim.SetTrigger("KancilMati");
		GameOverFirstSelectedBtn.Select();
	}

	void OnTriggerEnter2D(Collider2D col) {
		// udahMatiBelom keeps a second collider on the player from showing another ad or
		// restarting the menu coroutine.
		if (col.transform.root.tag == "Player" && !udahMatiBelom) {
			udahMatiBelom = true;
			if (CheckJatoh.instance.adsLoaded)
				UM_AdManager.ShowInterstitialAd();
			
			StartCoroutine("tarik");
			col.transform.root.GetComponent<Animator>().SetTrigger("Mati");
			col.transform.root.GetComponent<PlayerController>().enabled = false;
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
		}
	}
}
