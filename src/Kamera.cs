/*
 * Eases the camera toward the followed object, covering Time.deltaTime times szybkoscRuchu of the
 * remaining distance each frame.
 */
using UnityEngine;

public class Kamera : MonoBehaviour {

	public GameObject sledzonyObiekt;
	public float szybkoscRuchu;

	void Start () {

	}
	
	void Update () {
		if (sledzonyObiekt != null) {
			transform.position = Vector3.Lerp (transform.position, 
				sledzonyObiekt.transform.position, Time.deltaTime * szybkoscRuchu);
		}
	}
}
