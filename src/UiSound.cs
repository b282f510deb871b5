using UnityEngine;

public class UiSound : MonoBehaviour
{
    [SerializeField] private AudioSource PressSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

 /// <summary>
 /// Public so a UI Button's OnClick can call it.
 /// </summary>
 public void PlaySound()
    {
        PressSound.Play();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
