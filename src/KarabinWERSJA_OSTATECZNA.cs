using UnityEngine;


/// <summary>
/// Fires every 0.2 s with a muzzle flash, aimed along the muzzle's own forward instead of the
/// parent's.
/// </summary>
public class KarabinWERSJA_OSTATECZNA: MonoBehaviour 
{
    //Reference to a pefab, and where the arrow should spawn
    //Przypisany w editorze
    public GameObject prafabPocisku;
    public Transform pozycjaWylotuPocisku; 
    public Transform pozycjaBłysku;

    // What audio sound source to play - Przechowuje co ma grac - pocisk
    AudioSource zrodloDzwieku;
    public GameObject błysk;

    //Arrow travel speed
    public int szybkoscPocisku = 20;

    void Start () 
    {
        //Finding the AudioSoure on the player, zrodloDzwieku is just an object placeholder for ti to 
        // be able to play our bullet sound 
        zrodloDzwieku = GetComponent<AudioSource>();
    }

    void Update () 
    {
        //Funkcja InvokeRepeating powoduje powtarzanie co jakis czas funkcji wystrzelPocisk
        if (Input.GetAxis("Fire1") > 0
            && !IsInvoking("wystrzelPocisk"))
        {
            // Start delay 0 makes the first shot fire on the same frame as the press.
            InvokeRepeating("wystrzelPocisk", 0f, 0.2f);
        }

        //During a 'fire1'(Left Mouse Button) input, invoke the shoot method over and                       
        //over until you let go of the left mouse button
        if (Input.GetAxis("Fire1") == 0)
            CancelInvoke("wystrzelPocisk");
    }
    
    void wystrzelPocisk()
    {
        // The flash is placed at the muzzle but takes its rotation from a separate transform, so
        // the two must be set up to match.
        Instantiate(błysk, pozycjaWylotuPocisku.position, pozycjaBłysku.rotation);

        //Create instance of a bullet, then set its position
        GameObject pocisk = Instantiate(prafabPocisku);
        pocisk.transform.position = pozycjaWylotuPocisku.position;

        //Then make our new bullet fire forward

        pocisk.GetComponent<Rigidbody>().velocity = pozycjaWylotuPocisku.TransformDirection
        (Vector3.forward * szybkoscPocisku);

        //Play the bullet audio
        zrodloDzwieku.Play ();
    }
}
