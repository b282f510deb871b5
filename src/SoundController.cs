using UnityEngine;
using UnityEngine.SceneManagement;
public class SoundController : MonoBehaviour {
	void Start () {
		// Survives scene loads so the back key works on every screen.
		DontDestroyOnLoad (gameObject);	
	
	}	
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown fires once a press, so a held key doesn't also quit scene 0.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (SceneManager.GetActiveScene().buildIndex == 0) {
				Application.Quit ();
			}
			if (SceneManager.GetActiveScene().buildIndex > 0) {
				SceneManager.LoadScene (0);
			}
		} 
	
	}
}
