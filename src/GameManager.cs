using UnityEngine;

/// <summary>
/// Holds the counters that RayCastCount, RayCastCount1 and RaycastCheck share.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public int CountRay = 1;
	public int hitCounter;

	void Awake()
	{
		Instance = this;
	}
}
