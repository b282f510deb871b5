/*
 * Slides the object sideways by the device's tilt each frame, scaled by speed and frame time, with
 * the direction flipped when neg is set, then clamps its x between minimum and maximum.
 */
using UnityEngine;

public class AccelerationScript : MonoBehaviour
{
	[SerializeField]
	private float
		maximum;
	[SerializeField]
	private float
		minimum;
	[SerializeField]
	private bool
		neg = false;
	public float speed = 0.005f;


	void Start()
	{
		Debug.Log("Yield");
	}


	void Update()
	{
		if (neg)
			transform.Translate(-Input.acceleration.x * speed * Time.deltaTime, 0, 0);
		else
			transform.Translate(Input.acceleration.x * speed * Time.deltaTime, 0, 0);
		// Clamping also sets z to 0, and if minimum is above maximum the second check always wins.
		if (transform.position.x > maximum) {

			gameObject.transform.position = new Vector3 (maximum, gameObject.transform.position.y, 0);
		
		}	if (transform.position.x < minimum) {
			gameObject.transform.position = new Vector3 (minimum, gameObject.transform.position.y, 0);

		}
	}


}
