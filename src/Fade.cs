/*
 * Fades a tk2dSprite's alpha up toward 1, down toward 0, or both, at incDecVal per second,
 * starting from the serialized CurAlpha that Awake applies.
 */
using UnityEngine;

public class Fade : MonoBehaviour {

	[SerializeField]
	private float
		Aplphaval;
	[SerializeField]
	private float
	CurAlpha;
	[SerializeField]
	private bool
		increment;
	[SerializeField]
	private bool
		decrement;
	[SerializeField]
	private float
		incDecVal;

	void Awake()
	{
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,CurAlpha);
	}

	// Use this for initialization
	void Start () {
	
	
	}	
	// Update is called once per frame
	void Update () {
		// Each bound is checked before the step, so the last step can carry alpha slightly past 1
		// or 0; with both flags set, the two steps cancel out.
		if (increment && CurAlpha < 1) {
			CurAlpha = CurAlpha+(Time.deltaTime * incDecVal);
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,CurAlpha);
		}
		if (decrement && CurAlpha > 0) {
			CurAlpha = CurAlpha-(Time.deltaTime * incDecVal);
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,CurAlpha);
		}
	}
}
