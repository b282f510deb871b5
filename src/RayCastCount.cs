/*
 * While the left mouse button is held, each physics step casts a 100-unit ray from the main camera
 * through the cursor. A hit on an object tagged Collider or Collider1 removes its BoxCollider,
 * hides a hand object, logs and raises the shared GameManager.CountRay, then destroys the object.
 * If the counter reads 14 before that increment, container objects are destroyed and a completion
 * message is broadcast through Sc01.
 */
using UnityEngine;

public class RayCastCount : MonoBehaviour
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
                    Debug.Log(GameManager.Instance.CountRay+ "ray");
                    // Checked before the increment below, so this matches the hit that finds the
                    // counter at 14.
                    if(GameManager.Instance.CountRay==14)
                    {
                        Destroy(GameObject.Find("CollisionContainer"));
                      Destroy(GameObject.Find("Upper1"));
                        // Destroy takes effect at the end of the frame, so childCount stays fixed
                        // during this loop and every child is reached.
                        for(int i=0; i< GameObject.Find("Container").transform.childCount;i++)
                        {
                            Destroy(GameObject.Find("Container").transform.GetChild(i).transform.gameObject);
                        }
                        GameObject.Find("Sc01").BroadcastMessage("CreamDone");
                        // Reset to 1, and the increment after this block then leaves the counter
                        // at 2 for the next hit.
                        GameManager.Instance.CountRay = 1;
                    }
            
                    GameManager.Instance.CountRay += 1;
                    

                    Destroy(hit.transform.gameObject);
                }
                // Uses hand2, its own container objects and CreamDone2. This branch has no reset,
                // so a hit at 14 leaves the counter at 15.
                if (hit.collider.tag == "Collider1")
                {
                    Destroy(hit.transform.gameObject.GetComponent<BoxCollider>());
                    GameObject.Find("hand2").transform.localScale = Vector3.zero;
                    Debug.Log(GameManager.Instance.CountRay + "ray");
                    if (GameManager.Instance.CountRay == 14)
                    {
                        Destroy(GameObject.Find("CollisionContainer (1)"));
                        Destroy(GameObject.Find("Upper2"));
                        for (int i = 0; i < GameObject.Find("Container").transform.childCount; i++)
                        {
                            Destroy(GameObject.Find("Container").transform.GetChild(i).transform.gameObject);
                        }
                        GameObject.Find("Sc01").BroadcastMessage("CreamDone2");
                    }
                    
                    GameManager.Instance.CountRay += 1;
                    Destroy(hit.transform.gameObject);
                }
            }
        }
    }
    
}
