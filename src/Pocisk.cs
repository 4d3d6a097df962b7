using UnityEngine;

public class Pocisk : MonoBehaviour {

	
	//Referencja do smugi
	TrailRenderer smuga;
	
	void Start ()
	{
		smuga = GetComponent<TrailRenderer>();
		// Clears trail points from the prefab's spawn position so no streak appears from the
		// origin to the muzzle.
		smuga.Clear();
	}
	
	void Update () 
	{
		
	}

	//Ten krotki komentarz mowi o tym, ze znika pocisk gdy ten nie jest w oknie kamery.
	void OnBecameInvisible()
	{
		// Also fires when no camera sees it, including the editor scene view.
		Destroy(gameObject);
	}

	void OnCollisionEnter(Collision collision) {
		// Runs on any collision. Enemies check for the pocisk tag in their own handler during the
		// same contact.
		Destroy(gameObject);
	}
}
