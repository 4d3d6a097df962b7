using UnityEngine;


/// <summary>
/// Same as Karabin: fires every 0.2 s while Fire1 is held.
/// </summary>
public class KarabinV2zDźwiękiem: MonoBehaviour 
{
    //Reference to a pefab, and where the arrow should spawn
    //Przypisany w editorze
    public GameObject prafabPocisku;
    public Transform pozycjaWylotuPocisku; 

    // What audio sound source to play - Przechowuje co ma grac - pocisk
    AudioSource zrodloDzwieku;

    //Arrow travel speed
    public int szybkoscPocisku = 10;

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
            InvokeRepeating("wystrzelPocisk", 0f, 0.2f);
        }

        //During a 'fire1'(Left Mouse Button) input, invoke the shoot method over and                       
        //over until you let go of the left mouse button
        if (Input.GetAxis("Fire1") == 0)
            CancelInvoke("wystrzelPocisk");
    }
    
    void wystrzelPocisk()
    {
        //Create instance of a bullet, then set its position
        GameObject pocisk = Instantiate(prafabPocisku);
        pocisk.transform.position = pozycjaWylotuPocisku.position;

        //Then make our new bullet fire forward
        pocisk.GetComponent<Rigidbody>().velocity = transform.parent.forward * szybkoscPocisku;

        //Play the bullet audio
        zrodloDzwieku.Play ();
    }
}
