using UnityEngine;


/// <summary>
/// Moves only along x. Touching a non-kinematic rigidbody destroys that object and spawns explosion
/// and smoke.
/// </summary>
public class DlaEfektowWybuchu: MonoBehaviour {

	CharacterController mojKontroler;

	public GameObject wybuch;
	public GameObject dym;
	public AudioClip klipSkoku;
	public AudioClip klipWybuchu;

	private Vector3 ruch = Vector3.zero;
	public float szybkosc = 6.0f;
	public float szybkoscSkoku = 8.0f;
	public float silaPchania = 2.0f;

	void Start () {
		mojKontroler = GetComponent<CharacterController>();

	}

	void Update () {
	    ruch.x = Input.GetAxis("Horizontal") * szybkosc;
		// Gravity builds only while airborne, so y stays at its last value when grounded.
		if(!mojKontroler.isGrounded) {
			ruch.y += Physics.gravity.y * Time.deltaTime;
		}

		if(Input.GetButton("Jump") && mojKontroler.isGrounded) {
			ruch.y = szybkoscSkoku;
			GetComponent<AudioSource>().clip = klipSkoku;
			GetComponent<AudioSource>().Play();
		}
		
		mojKontroler.Move(ruch * Time.deltaTime);

	}

	void OnControllerColliderHit(ControllerColliderHit hit) {

		Rigidbody body = hit.collider.attachedRigidbody;

		// nie dzieje się nic jeśli to ciało sztywne obiektu mającego spadać
		if (body == null || body.isKinematic) 
		{ 
			return; 
		}

		// nie dzieje się nic jeśli ksztalt mający spadać znajduje się pod kontrolerem
		// lepiej sprawdzać kierunek ruchu w rzeczywistej sytuacji
		if (hit.moveDirection.y < -0.3f) {
			return;
		}

		// obliczenie kierunku ruchu kontrolera na poziomie podłoża, 
		// żeby pchnąć ksztalt bocznie
		Vector3 kierunekPchania = new Vector3 (hit.moveDirection.x, 0.0f, 0.0f);
		
		// zniszczenie klocka i wydanie dzwieku
		Object.Destroy(hit.gameObject);
		
		GetComponent<AudioSource>().clip = klipWybuchu;
		GetComponent<AudioSource>().Play();
		
		// stworzyć wybuch i  dym
		Object.Instantiate(wybuch, transform.position, transform.rotation);
		// Both effects spawn at this controller's position, not at the hit point.
		Object.Instantiate(dym, transform.position, transform.rotation);
	}
}
