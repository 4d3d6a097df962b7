using UnityEngine;

/// <summary>
/// Walks between random patrol points at random speeds. It stops to shoot the player in its view
/// cone and dies on a bullet hit, giving one point.
/// </summary>
public class patrolPoTrasie : MonoBehaviour 
{
	//tablica ze wszystkimi punktami do ktorych bedzie chodzil nasz przeciwnik
    private GameObject[] punktyPatrolu;
    private int aktualnyCel;
    private UnityEngine.AI.NavMeshAgent agent;
    private Animator animatorNPC;

    // maksymalne i minimalne prędkości jakie wylosuje nasz przeciwnik
    public int prędkośćMinimalna = 2;
    public int prędkośćMaksymalna = 10;
    

	//******** - do szukania gracza
	public bool jestemTrafiony;
	private GameObject celAtaku;
	public float kątWidzenia = 45f;
	public float zasięgWidzenia = 50f;
	//*****
	//******** - do strzelania pociskiem
	public GameObject prafabPocisku;
	public Transform pozycjaWylotuPocisku;
	AudioSource zrodloDzwieku;
	//*** efekty - miotanie ogniem
	public GameObject błysk;
	public Transform pozycjaBłysku;
	//***
	public int szybkoscPocisku = 20;
	//*****
	//**** do dodawania punktu za zestrzelenie
	bool dalemPunkt = false;

     void Start()
     {
		zrodloDzwieku = GetComponent<AudioSource>();

        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        animatorNPC = GetComponent<Animator>();

		// Needs exactly one object tagged korpusBohatera at start, since every Update reads its
		// position.
		celAtaku = GameObject.FindGameObjectWithTag("korpusBohatera");

        // wyszukujemy wszystkie wystąpienia GameObject z tagiem 
        // PunktPatrolu i wpisujemy je do tablicy punktyPatrolu
        punktyPatrolu = GameObject.FindGameObjectsWithTag("PunktPatrolu");

        // Keeps the range valid. For example, min 12 and max 5 become max 13.
        if (prędkośćMinimalna > prędkośćMaksymalna) {
	         prędkośćMaksymalna = prędkośćMinimalna + 1;
        }

        // With braking off the agent reaches the 1.5 threshold at speed and moves on without
        // slowing.
        agent.autoBraking = false;


        // The first pick is compared against the field's default 0, so with 2 or more points the
        // first target is never index 0.
        aktualnyCel = wylosujKolejnyCel();

        IdźDoNastępnegoPunktu();
    }
 	 /// <summary>
 	 /// Picks a random index other than the current target. It loops until it gets one, which is
 	 /// fine because at least two points exist past the guard.
 	 /// </summary>
 	 int wylosujKolejnyCel() {
        int wylosowanyCel = 0;
        bool udanoSieWylosować = false;

        // przy mniej niż dwóch punktach nie da się wylosować innego celu
        if (punktyPatrolu.Length <= 1) {
            return 0;
        }

        while (!udanoSieWylosować) {
           wylosowanyCel = Random.Range(0, punktyPatrolu.Length);
            if (wylosowanyCel != aktualnyCel) {
                udanoSieWylosować = true; 
            }
        }
        return wylosowanyCel;
    }

    void IdźDoNastępnegoPunktu() 
    {
        //Funkcja wybiera nowy punkt z tablicy punków, i określa prędkość z jaką ma do niego biec.

        //jeśli tablica z punktami ma 0 elementow to nie ma sensu iść dalej
        if (punktyPatrolu.Length == 0) { 
            return; 
        }

        
        // min i max to minimalna i maksymalna prędkość do wylosowania, 
        agent.speed = Random.Range(prędkośćMinimalna, prędkośćMaksymalna + 1);

        // połowa dostępnego zakresu prędkości 
        int polowa = (
            prędkośćMaksymalna - prędkośćMinimalna) / 2;
        //jeżeli bot biegnie powoli, to na animacji uruchomimy 
        // domyślną animację chodzenia
        if (agent.speed <= prędkośćMinimalna + polowa) {
             animatorNPC.SetBool("biegnie", false);
            animatorNPC.SetBool("idzie", true);
        }
        //jeżeli natomiast bot biegnie szybko,
        // to na animacji uruchomimy animację biegnie
        else {
             animatorNPC.SetBool("biegnie", true);
            animatorNPC.SetBool("idzie", false);
        }

        //zmieniamy cel na taki jaki jest w tablicy 
        //w punkcie określonym przez zmienną aktualnyCel
        agent.destination = punktyPatrolu[aktualnyCel].transform.position;

        //zmiana docelowego punktu
        aktualnyCel = wylosujKolejnyCel();
    }
    

    void Update() 
    {
        //sprawdzamy czy bot nie jest w trakcie obliczania ścieżki (pathPending)
         
        //jeżeli nie jest to sprawdzamy czy odległość 
        //pozostała do celu jest mniejsza niż 1.5

		  if (!agent.pathPending && agent.remainingDistance < 1.5) {
            /*  jeśli bot dojdzie do punktu (to znaczy pozostały dystans jest mniejszy niż 1.5)
                to po tym wywołujemy metodę, która każe mu iść do następnego punktu  */

            IdźDoNastępnegoPunktu();
        }
        // Runs every frame after patrol logic, so it can stop the agent even after a new
        // destination has been set.
        szukajIatakujCelAtaku();

    }

    void szukajIatakujCelAtaku() {
		float dystans = Vector3.Distance(transform.position, celAtaku.transform.position);

		// Jesli przeciwnik jest w zasiegu, ale nie widzi gracza to nie atakuje
		Vector3 kierunekCeluAtaku = (celAtaku.transform.position -
			transform.position).normalized;

		// Once hit it stops seeking and falls into the else branch, which resumes the agent. Speed
		// 0 set on hit keeps it in place.
		if(dystans <= zasięgWidzenia && jestemTrafiony == false
			// Half the angle on each side. 45 degrees gives plus or minus 22.5 around forward.
			&& Vector3.Angle (transform.forward, kierunekCeluAtaku) < kątWidzenia / 2) {
				transform.LookAt (celAtaku.transform);
				//stop movement
				agent.isStopped = true;

				transform.LookAt (celAtaku.transform);

				animatorNPC.SetBool ("atakuje", true);

				// A new 1.1 s repeat starts only if one isn't running, so seeing the player every
				// frame does not stack shots.
				if (IsInvoking ("wystrzelPocisk") == false) {
					InvokeRepeating ("wystrzelPocisk", 0f, 1.1f);
				}
		} else {
			// Also reached when the player is in range but outside the cone: it stops firing and
			// walks on.
			CancelInvoke("wystrzelPocisk");
			agent.isStopped = false;
			animatorNPC.SetBool("atakuje", false);
		}
	}

	void wystrzelPocisk()
	{
		// tworzenie błysku przed wystrzeleniem pocisku
		Instantiate(błysk, pozycjaWylotuPocisku.position, pozycjaBłysku.rotation);

		// tworzenie pocisku
		GameObject pocisk = Instantiate(prafabPocisku);
		pocisk.transform.position = pozycjaWylotuPocisku.position;
		// The muzzle is pointed at the player after the bullet is placed but before its velocity
		// is set, so the shot goes toward the player.
		pozycjaWylotuPocisku.LookAt (celAtaku.transform);

		pocisk.GetComponent<Rigidbody>().velocity = pozycjaWylotuPocisku.TransformDirection
		(Vector3.forward * szybkoscPocisku);
		zrodloDzwieku.Play();
	}

	void OnCollisionEnter(Collision coś) {
		// The jestemTrafiony check stops extra bullets from re-triggering the death logic during
		// the 4 s before destruction.
		if (coś.gameObject.CompareTag("pocisk") && !jestemTrafiony) {

			// przydziel gracz 1 punkt za trafienie w przeciwnika
			if (dalemPunkt == false) {
				// Needs an object tagged kontroler carrying KontrolerGry.
				GameObject.FindGameObjectWithTag("kontroler").
					GetComponent<KontrolerGry>().zwiekszajWynik();
				dalemPunkt = true;
			}
			
			jestemTrafiony = true;
			agent.speed = 0;

			// ustawienie parametru animacji
			animatorNPC.SetBool("zabity", true);
			// The delay leaves time for the death animation.
			Destroy(gameObject, 4f);

		}
	}

}
