/*
 * Does the same as Bates, but it fires when any collider whose root object is tagged Player
 * enters, so child colliders of the player count too.
 */
using UnityEngine;
using System.Collections;

public class Bates2 : MonoBehaviour {
	public Animator inGameAnim;
	public Sprite gantiSprite;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.transform.root.gameObject.tag == "Player") {
			inGameAnim.gameObject.GetComponentsInChildren<UnityEngine.UI.Image>()[1].sprite = gantiSprite;
			StartCoroutine("tarik");
			FindObjectOfType<PlayerController>().enabled = false;
		}
	}

	IEnumerator tarik() {
		yield return new WaitForSeconds(0.3f);
		inGameAnim.SetTrigger("KancilMati");
	}
}
