/*
 * Moves the object to x = xVlaue and z = 0 at start, then jumps it back to its scene position with
 * one one-second DOTween jump after delaytime.
 */
using UnityEngine;
using DG.Tweening;

public class JumpOutIn : MonoBehaviour
{
    Vector3 PositionXYZ;
    [SerializeField] private float xVlaue;

    [SerializeField] private float delaytime;
    [SerializeField] private float JumpPower;
    void Start()
    {
        DOTween.Init();
    PositionXYZ = gameObject.transform.position;
        gameObject.transform.position= new Vector3(xVlaue, gameObject.transform.position.y, 0);
        gameObject.transform.DOJump(PositionXYZ,JumpPower,1,1f).SetDelay(delaytime);
    }

    void Update()
    {
        
    }
}
