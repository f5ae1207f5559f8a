using UnityEngine;

public class Ranting : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void FixedUpdate () {
		// The second argument is a direction: from here toward the player.
		Debug.Log(Physics2D.Raycast(transform.position,player.transform.position - transform.position).fraction);
	}
}
