/*
 * Tags its own object Bee. Every frame the left button is held, it raycasts from the cursor, and a
 * hit on any Bee-tagged collider raises GameManager.hitCounter. Each such hit also places a copy
 * of the scene's circle object at the cursor, under Container.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class RaycastCheck : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 worldPoint;
    // Start is called before the first frame update
    void Start()
    {
        // This tag is what the raycast below tests for.
        this.gameObject.tag = "Bee";
    }
    private void OnMouseDown()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
       


        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 100f))
            {
                Debug.Log(hit.transform.gameObject.name);
                Debug.Log(hit.transform.gameObject.tag);
                if (hit.collider.tag == "Bee") {

                    Debug.Log("Racaset");
                    worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
               
                    // This runs every frame the button is held and in every RaycastCheck instance,
                    // so one held press raises the counter repeatedly.
                    GameManager.Instance.hitCounter++;
                    // The z of worldPoint is dropped, so the copy sits at z = 0.
                    GameObject circle = Instantiate(GameObject.Find("circle"), new Vector3(worldPoint.x, worldPoint.y, 0), Quaternion.identity);
                    circle.transform.parent = GameObject.Find("Container").transform;

                    Debug.Log(hit.transform.gameObject.tag);
                }
             
            }
        }
    }
}
