using UnityEngine;

public class Loading : MonoBehaviour
{

	public UnityEngine.UI.Image im;
	// Use this for initialization
	void Start () 
	{
		// Persists across scene loads, so the image stays up during the switch.
		DontDestroyOnLoad (this);
		im.CrossFadeAlpha (1, 1.5f, true);
	}
}
