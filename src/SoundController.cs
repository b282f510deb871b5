using UnityEngine;
using UnityEngine.SceneManagement;
public class SoundController : MonoBehaviour {
	void Start () {
		// Survives scene loads so the back key works on every screen.
		DontDestroyOnLoad (gameObject);	
	
	}	
	
	// Update is called once per frame
	void Update () {
		// GetKey fires every frame while held, so the load may repeat until release.
		if (Input.GetKey (KeyCode.Escape)) {
			if (SceneManager.GetActiveScene().buildIndex == 0) {
				Application.Quit ();
			}
			if (SceneManager.GetActiveScene().buildIndex > 0) {
				SceneManager.LoadScene (0);
			}
		} 
	
	}
}
