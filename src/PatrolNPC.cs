using UnityEngine;

/// <summary>
/// Patrol-only enemy, the same logic as patrolPoTrasie without attack.
/// </summary>
public class PatrolNPC: MonoBehaviour {

	//tablica ze wszystkimi punktami do ktorych bedzie chodzil nasz przeciwnik
	private GameObject[] punktyPatrolu;
	private int aktualnyCel; 
	private UnityEngine.AI.NavMeshAgent agent;
	Animator animatorNPC;
	
	// maksymalne i minimalne prędkości jakie wylosuje nasz przeciwnik
	public int prędkośćMinimalna = 2;
	public int prędkośćMaksymalna = 10;

	void Start () {
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		animatorNPC = GetComponent<Animator>();

		// wyszukujemy wszystkie wystąpienia GameObject z tagiem PunktPatrolu i wpisujemy je do tablicy punktyPatrolu
		punktyPatrolu = GameObject.FindGameObjectsWithTag("PunktPatrolu");
		
		// Keeps the speed range non-empty. For example, min 12 and max 5 become max 13.
		if (prędkośćMinimalna> prędkośćMaksymalna) {
			prędkośćMaksymalna = prędkośćMinimalna + 1;
		}

		agent.autoBraking = false;

		// Compared against the default 0, so with 2 or more points index 0 is never the first
		// target.
		aktualnyCel = wylosujKolejnyCel();
		IdźDoNastępnegoPunktu();
	}

	/// <summary>
	/// Loops until it draws an index other than the current one. The guard stops this from looping
	/// forever with 0 or 1 points.
	/// </summary>
	int wylosujKolejnyCel() {
		int wylosowany_cel = 0;
		bool udaloSieWylosowac = false;
		// przy mniej niż dwóch punktach nie da się wylosować innego celu
		if (punktyPatrolu.Length <= 1) {
			return 0;
		}
		while(udaloSieWylosowac == false) {
			wylosowany_cel = Random.Range(0, punktyPatrolu.Length);
			if(wylosowany_cel != aktualnyCel) {
				udaloSieWylosowac = true;
			}
		}
		return wylosowany_cel;
	}
	
	void IdźDoNastępnegoPunktu () {
		//sprawdzamy czy tablica z punktami zawiera jakiekolwiek punkty
		//jeżeli nie zawiera it nie ma sensu aby iść dalej
		if (punktyPatrolu.Length==0) {
			return;
		}
		//losujemy prędkość chodzenia z przedziału min, max
		agent.speed = Random.Range(prędkośćMinimalna, prędkośćMaksymalna+1);
		//połowa dostępnego zakresu prędkości
		int polowa = (prędkośćMaksymalna - prędkośćMinimalna)/2;
		//jeżeli bot biegnie powoli, to na animacji uruchomimy domyślną animację chodzenia
		if (agent.speed<=prędkośćMinimalna+polowa) {
			animatorNPC.SetBool ("biegnie", false);
			animatorNPC.SetBool ("idzie", true);
		}
		//jeżeli natomiast bot biegnie szybko, to na animacji uruchomimy animację biegnie
		else {
			animatorNPC.SetBool ("biegnie", true);
			animatorNPC.SetBool ("idzie", false);
		}
		//zmieniamy cel na taki jaki jest w tablicy w punkcie określonym przez zmienną aktualnyCel
		agent.destination = punktyPatrolu[aktualnyCel].transform.position;
		//zmiana docelowego punktu na losowy
		aktualnyCel = wylosujKolejnyCel();
	}
	
	void Update () {
		//sprawdzamy czy bot nie jest w trakcie obliczania ścieżki Path Pending, jeżeli nie jest to
		//sprawdzamy czy odległość pozostała do celu jest mniejsza niż 1.5
		if (!agent.pathPending && agent.remainingDistance < 1.5) {
			//jeśli bot dojdzie do punktu (to znaczy pozostały dystans jest mniejszy niż 1.5) to po tym wywołujemy metodę, która każe mu iść do następnego punktu
			IdźDoNastępnegoPunktu();
		}
	}
}
