/*
 * Starts the sprite fully transparent in Awake and raises its alpha by IncVal per second; once
 * alpha reaches 1 it destroys the object's FadeOut component, ending that fade-out.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	[SerializeField]
	private float
	CurAlpha;	

	bool
		increment;

	public float IncVal =0.9f;



	void Awake()
	{
		CurAlpha = 0;
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
	}

	// Use this for initialization
	void Start () {

		increment = true;
	
	
	}	
	// Update is called once per frame
	void Update () {
		if (increment) {
			if (CurAlpha < 1) {
				CurAlpha = CurAlpha + (Time.deltaTime * IncVal); 
				gameObject.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, CurAlpha);
				Debug.Log("Time"+Time.deltaTime);
			} else {
				// Since increment stays true, this branch runs again every frame after alpha
				// reaches 1.
				Destroy(gameObject.GetComponent<FadeOut>());
			}
		}
	}
}
