using UnityEngine;

/// <summary>
/// Moves on world WSAD axes and turns the body toward the mouse point on the ground.
/// </summary>
public class KontrolerPostaci : MonoBehaviour {

	//*************celowanie myszą

	CharacterController kontrolerPostaci;

	public LayerMask maskaWarstwy;
		
	Vector3 aktualnyCelPatrzenia = Vector3.zero;

	//**************parametry prosty ruch za pomocą WSAD

	public float szybkoscRuchu = 50;
	
	//**********animacje ruchu w dwóch częściach
	public Animator bodyAnimator;

	// Use this for initialization
	void Start () {
		kontrolerPostaci = GetComponent<CharacterController>();
	}


	void Update () {

		//***** PROSTY RUCH 
		Vector3 kierunek = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		// SimpleMove takes speed per second and adds gravity, so no deltaTime is applied here.
		kontrolerPostaci.SimpleMove (kierunek * szybkoscRuchu);
	}

	/// <summary>
	/// Animation and mouse turning run at the physics rate, so the turn step uses the fixed
	/// deltaTime.
	/// </summary>
	void FixedUpdate () {
		//*********blok step
		Vector3 kierunek = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		if (kierunek == Vector3.zero) {
			bodyAnimator.SetInteger ("animation", 21);	
		} else {
			bodyAnimator.SetInteger ("animation", 18);
		}
		//**************celownik myszy

		//tworzymy promień od kamery
		RaycastHit trafienie;
		Ray trajektoria = Camera.main.ScreenPointToRay (Input.mousePosition);

		//Jeżeli promień coś trafił (trafienie zlicza nam funckja Raycast) i trafił w coś co nie jest aktualnyCelPatrzenia, to dawaj
		if (Physics.Raycast (trajektoria, out trafienie, 1000, maskaWarstwy, QueryTriggerInteraction.Ignore) && 
			trafienie.point != aktualnyCelPatrzenia) {

			aktualnyCelPatrzenia = trafienie.point;

			//bohater patrzy poziomo - pomijamy wysokość trafionego punktu
			Vector3 skoryguj_kat_patrzenia = new Vector3 (trafienie.point.x,
				transform.position.y, trafienie.point.z);

			//Tworzymy rotację w naszym kontrolerze
			Quaternion nowaRotacjaPostaci = Quaternion.LookRotation
				(skoryguj_kat_patrzenia - transform.position);

			//Obracanie naszego obiektu w nowy/właściwy kąt używając Lerp
			transform.rotation = Quaternion.Lerp (transform.rotation, nowaRotacjaPostaci, Time.deltaTime * 10);
		}
	}
}
