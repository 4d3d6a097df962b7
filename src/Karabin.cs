/*
 * Fires while Fire1 is held: Update starts one repeating invoke, which fires at once and then
 * every 0.2 seconds, and cancels it when the axis is zero.
 */
using UnityEngine;


public class Karabin: MonoBehaviour {

	public GameObject prafabPocisku;
	public Transform pozycjaWylotuPocisku;
    AudioSource zrodloDzwieku;

	public int szybkoscPocisku = 10;

	void Start () {
        zrodloDzwieku = GetComponent<AudioSource>();
	}

	void Update () {
		if(Input.GetAxis ("Fire1")>0 && IsInvoking("wystrzelPocisk")==false) {
			InvokeRepeating("wystrzelPocisk", 0f, 0.2f);
		}

		if(Input.GetAxis("Fire1")==0)
			CancelInvoke("wystrzelPocisk");
	}
	
	void wystrzelPocisk()
	{
		GameObject pocisk = Instantiate(prafabPocisku);
		pocisk.transform.position = pozycjaWylotuPocisku.position;
		// The prefab needs a Rigidbody and this object needs a parent, because the shot flies
		// along the parent's forward.
		pocisk.GetComponent<Rigidbody>().velocity = transform.parent.forward * szybkoscPocisku;
        zrodloDzwieku.Play ();
	}
}
