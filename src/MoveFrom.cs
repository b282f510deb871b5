/*
 * Uses iTween to move the object linearly from MovFrom to its current position over moveTime,
 * starting after delayTime; when the tween completes, iTween calls PlayParticles, which emits
 * EmitQuantity particles if a particle object is set.
 */
using UnityEngine;

public class MoveFrom : MonoBehaviour
{
	[SerializeField]
	private Vector3
		MovFrom;
	[SerializeField]
	private float
		moveTime;
	[SerializeField]
	private float
		delayTime;
	[SerializeField]
	private GameObject
	particle;
	[SerializeField]
	private int 
		EmitQuantity;

	void Start ()
	{
		iTween.MoveFrom (gameObject, iTween.Hash ("position", MovFrom, "time", moveTime, "delay", delayTime, "easeType", iTween.EaseType.linear,
			"oncomplete", "PlayParticles", "onCompleteTarget", this.gameObject));

	}

	void PlayParticles()
	{
		if (particle != null) {
			
			particle.GetComponent<EllipsoidParticleEmitter> ().Emit (EmitQuantity);

		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
