using UnityEngine;
using UnityEngine.UI; //tak na wszelki wypadek

/// <summary>
/// Spawns a random prefab from the array at this object's position at random intervals, up to
/// iluMaksymalnie in total.
/// </summary>
public class SpawnerNPC : MonoBehaviour
{
    private int iluJuzWyspawnowano;
    private float ileCzasuUpłynełoOdSpawnu;
    private float wylosowanyCzasSpawnu;

    public GameObject[] prefabyPrzeciwnika;
    public float minimalnyCzasSpawnu = 1.0f;
    public float maksymalnyCzasSpawnu = 5.0f; //wylosuje C.SP. miedzyuCzasSp. i max
    public int iluMaksymalnie = 50; //ile max postaci sie zrespawnuje

    void Start()
    {

        //no dobrze a jakby ustawic max czas na nizszy od min
        if (minimalnyCzasSpawnu > maksymalnyCzasSpawnu)
        {
            // If min exceeds max, max becomes min + 1. For example, min 6 and max 4 give a range
            // of 6 to 7.
            maksymalnyCzasSpawnu = minimalnyCzasSpawnu + 1.0f;
        }
        // Only the first interval gets the extra second. With defaults it falls in 2–6 s, and
        // later ones fall in 1–5 s.
        wylosowanyCzasSpawnu = Random.Range(minimalnyCzasSpawnu, maksymalnyCzasSpawnu) + 1;
        //wylosuj ZARAZ czas 
        //bo jak w update, to by wheilu filed wielu mozna by bylo wylosowac      
    }

    void Update()
    {
        //co klatke zauwazamy, ze zleciala jedna, zwiekszaj akumulator czasu
        if (prefabyPrzeciwnika.Length == 0)
        {
            // With an empty array nothing spawns and the timer does not run.
            return;
        }

        if (iluJuzWyspawnowano < iluMaksymalnie)
        {
            // Time only accumulates while below the limit, which counts spawned enemies, not
            // living ones.
            ileCzasuUpłynełoOdSpawnu += Time.deltaTime;
            //taka logika, bo niektore maszyny mozliwe, ze zleca obliczenie spawnu wieeele razy
            //nie musimy robic nic, a to zapobiegnie spawnowaniu wiela przeciw w jedna chwile

            if (ileCzasuUpłynełoOdSpawnu > wylosowanyCzasSpawnu)  //czyli czas od spawnu az min czas spawnu + plus(wylo.) - minus(min) = plus(wylo.)
            {
                //kiedy razy od spawnow jest wiekszy od min czasu spawnu + losowa wartosc 
                //(w jej zakresie - wartosci maksymalnej z przedzialu)

                //tworzymy prefaba przeciwnika z random(intka) wyboru tabluicy
                int iteratorTablicy = Random.Range(0, prefabyPrzeciwnika.Length);
                // The integer Random.Range excludes its upper bound, so the index stays inside the
                // array.
                Instantiate(prefabyPrzeciwnika[iteratorTablicy], transform.position, transform.rotation);

                iluJuzWyspawnowano += 1; //inkrementuj 1

                ileCzasuUpłynełoOdSpawnu = 0; //wyzeruj czas od ostatniego spawnu
                wylosowanyCzasSpawnu = Random.Range(minimalnyCzasSpawnu, maksymalnyCzasSpawnu); //dajesz nowy czas spawnu
            }
        }
    }
}
