using UnityEngine;

public class Ranting : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void FixedUpdate () {
		// The second argument is a direction, so the player's position is used as a vector from
		// the origin.
		Debug.Log(Physics2D.Raycast(transform.position,player.transform.position).fraction);
	}
}
