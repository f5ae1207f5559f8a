using UnityEngine;

public class levelController : MonoBehaviour {

	public bool isDie;
	public Animator Kancil;
	public Animator Menu;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared so the trigger fires once per set, for example when isDie is set
		// from the inspector.
		if (isDie) {
			isDie = false;
			Kancil.SetTrigger("Mati");
		}
	}
}
