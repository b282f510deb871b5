/*
 * Sets the renderer's sorting order to Order once, at start.
 */
using UnityEngine;

public class SortingOrder : MonoBehaviour {

	public int Order;
	void Start () {
		GetComponent<Renderer>().sortingOrder = Order;
	}

	void Update () {
	
	}
}
