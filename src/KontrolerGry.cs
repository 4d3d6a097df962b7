/*
 * Keeps the score and hero HP shown in two UI texts. Escape pauses by setting Time.timeScale to 0
 * and enabling the menu camera and canvas, which grajDalej hides again. Other objects call
 * zwiekszajWynik and zmniejszajHP; reaching the score target or zero HP loads a result scene after
 * a delay.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class KontrolerGry : MonoBehaviour {

	//**** reference do UI
	public Text tekstZPunktacją;
	public Text tekstZHPBohatera;
	public Canvas płótno;
	public Camera kamera;

	int punkty;
	public int ilePunktówTrzebaZdobyć = 20;
	public int stratoweHpBohatera = 100;


	void Start () {
		tekstZPunktacją.text = punkty.ToString();
		tekstZHPBohatera.text = stratoweHpBohatera.ToString();

		kamera.enabled = false;
		płótno.enabled = false;
	}

	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown("escape"))
        {
            Time.timeScale = 0;
            
			kamera.enabled = true;
			płótno.enabled = true;
		}
	}

	public void grajDalej ()
	{
		Time.timeScale = 1;

		kamera.enabled = false;
		płótno.enabled = false;
	}

	public void przerwijGrę ()
	{
		// timeScale persists across scene loads, so it is reset before leaving a paused game.
		Time.timeScale = 1;
		SceneManager.LoadScene ("Startowa");
	}

	public void zwiekszajWynik ()
	{
		punkty = punkty + 1;
		tekstZPunktacją.text = punkty.ToString();

		if (punkty >= ilePunktówTrzebaZdobyć)
		{
			Invoke ("Wygrana", 2f);
		}
	}
	void Wygrana ()
 	{
		SceneManager.LoadScene ("Wygrana");
	}

	public void zmniejszajHP ()
	{
		stratoweHpBohatera = stratoweHpBohatera - 1;

		tekstZHPBohatera.text = stratoweHpBohatera.ToString();

		if (stratoweHpBohatera <= 0)
		{
			Invoke ("Przegrana", 0.5f);
		}
	}
		void Przegrana ()
		{
			SceneManager.LoadScene ("Przegrana");
		}
	}
