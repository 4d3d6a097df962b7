/*
 * While K is held, swaps which of two cameras renders, immediately and then every half second.
 */
using UnityEngine;

public class ZmieńKamerę : MonoBehaviour
{
    public Camera kamera1;
    public Camera kamera2;
    
    void Start()
    {
        kamera1.enabled = true; 
        kamera2.enabled = false;
        // Toggling never touches listeners, so audio always comes from kamera1's side.
        kamera2.GetComponent<AudioListener>().enabled = false;
    }

    void Update()
    {
        // Without the IsInvoking check, every frame with K held would stack another repeating
        // call.
        if (Input.GetKey(KeyCode.K) && !IsInvoking("zmieńKamerę"))
        {
            InvokeRepeating("zmieńKamerę", 0.0f, 0.5f);
        }

        if (!Input.GetKey(KeyCode.K))
        {
            CancelInvoke("zmieńKamerę");
        }
    }

    void zmieńKamerę()
    {
        kamera1.enabled = !kamera1.enabled;
        kamera2.enabled = !kamera2.enabled;
    }
}
