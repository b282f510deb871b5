/*
 * Starts the sprite opaque and lowers its alpha by DecVal per second, mirroring FadeIn; once alpha
 * reaches 0 it destroys the object's FadeIn component.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {

	[SerializeField]
	private float CurAlpha =1;

	bool
		decrement;

	public float DecVal =0.9f;


	void Awake()
	{
		// This overrides the serialized value, so the fade always starts at 1.
		CurAlpha = 1;
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	}


	// Use this for initialization
	void Start () {
		decrement = true;
	
	
	}	
	
	// Update is called once per frame
	void Update () {

		if (decrement) {
			if (CurAlpha > 0) {
				CurAlpha = CurAlpha - (Time.deltaTime * DecVal); 
				gameObject.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, CurAlpha);
			} else {
				Destroy(gameObject.GetComponent<FadeIn>());
			}


		}
	}
}
