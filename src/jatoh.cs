using UnityEngine;
using System.Collections;

public class jatoh : MonoBehaviour {

	public GameObject tebingSebelah;
	private bool udahGoyang;
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D colly) {
		// && binds tighter than ||, so the player always triggers the fall and DiAtas only gates
		// the "Barang" case. udahGoyang keeps a later landing from starting a second shake.
		if (colly.gameObject.tag == "Player" || colly.gameObject.tag == "Barang" && !BW_pindahground.DiAtas) {
			if (!udahGoyang) {
				StartCoroutine("jatohinTebing");
			}
			udahGoyang = true;
		}
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.transform.root.tag == "Player" && !BW_pindahground.DiAtas) {
		}
	}

	IEnumerator jatohinTebing() {
		// Ten 0.2 s shakes, about 2 s; each pair nets -0.2 degrees, so this cliff ends 1 degree
		// back and its neighbour 1 degree forward.
		for (int i =0; i < 10; i++) {
			yield return new WaitForSeconds(0.2f);
			if (i % 2 == 0) {
				gameObject.transform.Rotate(0,0,1f);
				tebingSebelah.transform.Rotate(0,0,-1);
			} else {
				gameObject.transform.Rotate(0,0,-1.2f);
				tebingSebelah.transform.Rotate(0,0,1.2f);
			}
		}
		tebingSebelah.GetComponent<Collider2D>().isTrigger = true;
		gameObject.GetComponent<Collider2D>().isTrigger = true;
		gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
		// The neighbouring cliff starts falling 0.2 s after this one.
		yield return new WaitForSeconds(0.2f);
		tebingSebelah.GetComponent<Rigidbody2D>().isKinematic = false;
	}
}
