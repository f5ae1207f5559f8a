/*
 * When an object tagged Barang enters the trigger, this swaps the in-game menu's second Image
 * sprite, disables the player controller and, 0.3 seconds later, plays KancilMati.
 */
using UnityEngine;
using System.Collections;

public class Bates : MonoBehaviour {
	public Animator inGameAnim;
	public Sprite gantiSprite;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Barang") {
			// GetComponentsInChildren also returns an Image on the parent itself, which would come
			// first.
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
