using UnityEngine;

public class Rotation : MonoBehaviour
{ 

	public float rotationvalue = -15f;

	public float time = 0.5f;

	// Use this for initialization
	void Start ()
	{
		// Pre-rotates to the opposite angle, e.g. +15, so the pingpong swings symmetrically
		// between +15 and -15.
		gameObject.transform.Rotate (new Vector3 (0, 0, -rotationvalue));
		iTween.RotateTo (gameObject, iTween.Hash ("z",  rotationvalue , "time",  time , "looptype", "pingpong", "easetype", iTween.EaseType.linear));   
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
