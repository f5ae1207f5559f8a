using UnityEngine;

public class TendaBiru : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D (Collider2D col) {
	
		// Logs the root name of anything that enters the tent trigger.
		Debug.Log ("Yang Masuk : " + col.transform.root.name);
		
	}
}
