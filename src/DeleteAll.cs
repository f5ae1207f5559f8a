using UnityEngine;

public class DeleteAll : MonoBehaviour {
	public bool Delete_All;
	public bool CheatDeleteKeyZVM;
	// Use this for initialization
	void Start () {
		if (Delete_All) {
			// Runs once when the scene starts, clearing every saved PlayerPrefs key.
			PlayerPrefs.DeleteAll ();
		}
	}
	 
	// Update is called once per frame
	void Update () {
		// Off unless ticked in the inspector.
		if (CheatDeleteKeyZVM)
		{
			if (Input.GetKeyDown(KeyCode.Z) && Input.GetKeyDown(KeyCode.V) && Input.GetKeyDown(KeyCode.M))
			{
				Debug.Log ("DeleteAll");
				PlayerPrefs.DeleteAll ();
			}
		}
	}
	
	void DeleteSave(){
		PlayerPrefs.DeleteAll ();
	}
}
