using UnityEngine;
using DG.Tweening;
public class ScaleUpObject : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        DOTween.Init();
        // Grows to full scale over one second from its scene-set scale.
        gameObject.transform.DOScale(Vector3.one, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
