using UnityEngine;
using UnityEngine.UI; //do debuga 

/// <summary>
/// Two independent spawners in one component. Each has its own prefab, spawn point, interval range
/// and count limit, and both run the same logic.
/// </summary>
public class SpawnerPrzeciwnikow : MonoBehaviour
{
    //SPAWNER PIERWSZEGO TYPU
    //-----------------------

    //podstawowy prefab przeciwnika, do zainstancjowania bo gramy w 3D
    public GameObject prefabPrzeciwnika1;
    //pozycja na scenie w ktorej pojawi sie przeciwnikj
    public Transform pozycjaSpawnu1;
    //licznik wyspawnowanych przeciwnikow
    private int iluJuzWyspawnowano1;
    //odlicza czas od ostatniego spawnu
    private float ileCzasuUplyneloOdSpawnu1;
    //bedzie przechowywal wylosowana liczbe (z minimalny - maksymalny)
    private float wylosowanyCzasSpawnu1;

    //SPAWNER DRUGIEGO TYPU
    //---------------------
    //mamy ich tylko dwa, dlatego wale copy paste

    //podstawowy prefab przeciwnika, do zainstancjowania bo gramy w 3D
    public GameObject prefabPrzeciwnika2;
    //pozycja na scenie w ktorej pojawi sie przeciwnikj
    public Transform pozycjaSpawnu2;
    //licznik wyspawnowanych przeciwnikow
    private int iluJuzWyspawnowano2;
    //odlicza czas od ostatniego spawnu
    private float ileCzasuUplyneloOdSpawnu2;
    //bedzie przechowywal wylosowana liczbe (z minimalny - maksymalny)
    private float wylosowanyCzasSpawnu2;

    //SPAWNER PIERWSZEGO TYPU
    //-----------------------
    public float minimalnyCzasSpawnu1 = 1.0f;
    public float maksymalnyCzasSpawnu1 = 5.0f;
    public int iluMaksymalnie1 = 50;
    //SPAWNER DRUGIEGO TYPU
    //---------------------
    public float minimalnyCzasSpawnu2 = 1.0f;
    public float maksymalnyCzasSpawnu2 = 5.0f;
    public int iluMaksymalnie2 = 50;

    void Start()
    {
        //wylosuj pierwszy czas spawnu z przedzialu
        wylosowanyCzasSpawnu1 = Random.Range(minimalnyCzasSpawnu1, maksymalnyCzasSpawnu1);
        //wylosuj drugi czas spawnu z przedzialu
        wylosowanyCzasSpawnu2 = Random.Range(minimalnyCzasSpawnu2, maksymalnyCzasSpawnu2);
    }

    void Update()
    {
        //SPAWNER TYPU 1
        //--------------
        //ze zmiennej postaci czasu
        if (iluJuzWyspawnowano1 < iluMaksymalnie1)
        {
            ileCzasuUplyneloOdSpawnu1 += Time.deltaTime;

            //spawnuj kiedy minie wylosowany czas
            if (ileCzasuUplyneloOdSpawnu1 > wylosowanyCzasSpawnu1)
            {
                //spawn!!!
                GameObject noweZycie = Instantiate(prefabPrzeciwnika1);


                // The enemy is created at the prefab's own position and moved here in the same
                // frame. pozycjaSpawnu1 must be assigned.
                noweZycie.transform.position = pozycjaSpawnu1.transform.position;

                iluJuzWyspawnowano1 += 1;
                // The timer resets to 0 instead of subtracting the interval, so the overshoot of
                // the spawning frame is dropped.
                ileCzasuUplyneloOdSpawnu1 = 0;
                wylosowanyCzasSpawnu1 = Random.Range(minimalnyCzasSpawnu1, maksymalnyCzasSpawnu1);
            }
        }

        //SPAWNER TYPU 2 
        //--------------
        //ze zmiennej postaci czasu
        if (iluJuzWyspawnowano2 < iluMaksymalnie2)
        {
            // Spawner two has its own clock and limit, so it runs regardless of spawner one.
            ileCzasuUplyneloOdSpawnu2 += Time.deltaTime;

            //spawnuj kiedy minie wylosowany czas
            if (ileCzasuUplyneloOdSpawnu2 > wylosowanyCzasSpawnu2)
            {
                //spawn!!!
                GameObject noweŻycie = Instantiate(prefabPrzeciwnika2);
                // pozycjaSpawnu2 must be assigned, or spawning fails here.
                noweŻycie.transform.position = pozycjaSpawnu2.transform.position;
                iluJuzWyspawnowano2 += 1;
                ileCzasuUplyneloOdSpawnu2 = 0;
                wylosowanyCzasSpawnu2 = Random.Range(minimalnyCzasSpawnu2, maksymalnyCzasSpawnu2);
            }
        }
    }
}
