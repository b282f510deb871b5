/*
 * Uses iTween to bounce the object's scale toward scaleValue on x and y, with z at 0, and back
 * again in a repeating loop.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour {
	public float scaleValue = 1.1f;
	public float time = 1f;
	public float delay;
	// Use this for initialization
	void Start () {

		iTween.ScaleTo (gameObject, iTween.Hash ("scale",new Vector3 (scaleValue, scaleValue, 0), 
			"Time",time,"Delay",delay,"easetype",iTween.EaseType.easeOutBounce,"looptype",iTween.LoopType.pingPong));

	
	}
	

}
