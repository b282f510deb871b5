/*
 * While the left button is held, each physics step raycasts 100 units from the cursor. Every hit
 * on a Collider-tagged object removes the object, hides hand1 and raises GameManager.CountRay. At
 * 14 it shows NextButton and broadcasts CreamDone through Sc04.
 */
using UnityEngine;

public class RayCastCount1 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 100f))
            {
                if (hit.collider.tag == "Collider")
                {
                    Destroy(hit.transform.gameObject.GetComponent<BoxCollider>());
                    GameObject.Find("hand1").transform.localScale = Vector3.zero;
                    Debug.Log(GameManager.Instance.CountRay + "ray");
                    if (GameManager.Instance.CountRay == 14)
                    {
                        GameObject.Find("NextButton").transform.localScale = Vector3.one;
                        GameObject.Find("Sc04").BroadcastMessage("CreamDone");
                        // With the increment below, the counter ends at 2 after the fourteenth
                        // hit.
                        GameManager.Instance.CountRay = 1;

                    }
                    GameManager.Instance.CountRay++;
                    
                    Destroy(hit.transform.gameObject);
                }
                
            }
        }
    }

}
