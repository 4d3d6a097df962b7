using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the object tagged "bohater" over the NavMesh. Within 2 units it stops and attacks. One
/// "pocisk" trigger kills it and scores a point.
/// </summary>
public class Przeciwnik : MonoBehaviour
{
    public Transform kogoAtakuje;
    private NavMeshAgent agent;
    
    private float navigationTime = 0.0f;    //akumuluje czas przebyty, nim zaaktualizujemy cel navigacji
    /// <summary>
    /// Retargeting every 0.5 s rather than every frame keeps path recalculation down.
    /// </summary>
    private float navigationUpdate = 0.5f;  //co ile sekund aktualizujemy cel nawigacji
    private float czasDoCiosu = 0.0f;       //odlicza czas do kolejnego ciosu
    private float ciosCo = 1.0f;            //co ile sekund zadaje cios, niezaleznie od liczby klatek

    private AudioSource zrodloDzwieku;
    public Animator animatorPostaci;

    /// <summary>
    /// Several bullets can hit during the 1 s death delay, and this flag keeps the score to one
    /// point per enemy.
    /// </summary>
    private bool dalemPunkt;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        zrodloDzwieku = GetComponent<AudioSource>();

        //aktualizuj cel gracza na TEGO KOGO mamy przypisanego
        kogoAtakuje = GameObject.FindWithTag("bohater").transform;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("pocisk"))
        {
            //punktuj, ale tylko jesli nie dostal on ani jednego pointa
            if(!dalemPunkt)
            {
                GameObject.FindGameObjectWithTag("kontroler").GetComponent<KontrolerGry>().zwiekszajWynik();
                dalemPunkt = true;
            }
            Destroy(other.gameObject);
            zrodloDzwieku.Play();
            // Stopping the agent, zeroing velocity and dropping the target keep the dying body in
            // place and harmless while the death animation plays for 1 s.
            agent.velocity = Vector3.zero;
            agent.isStopped = true;
            kogoAtakuje = null;
            animatorPostaci.SetBool("zabity", true);
            Destroy(gameObject, 1.0f);
        }
        
    }

    void Update()
    {
        if(kogoAtakuje != null)
        {
            //ze zmiennej postaci czasu
            navigationTime += Time.deltaTime;

            //reaktualizuj cel kiedy sie skonczy czas
            if(navigationTime > navigationUpdate)
            {
                agent.destination = kogoAtakuje.position;
                navigationTime = 0;
            }

            //dystans jest w unitach, bardzo mala liczba, NIE POMYL SIE
            if(0.0f < agent.remainingDistance && agent.remainingDistance < 2f)
            {
                //jest wystarczajaco blisko zeby uderzyc, nie idz do przodu
                animatorPostaci.SetBool("atakuje", true);
                agent.isStopped = true;
                // One HP at once, then one every ciosCo seconds while in range, whatever the frame rate.
                czasDoCiosu -= Time.deltaTime;
                if(czasDoCiosu <= 0)
                {
                    GameObject.FindGameObjectWithTag("kontroler").GetComponent<KontrolerGry>().zmniejszajHP();
                    czasDoCiosu += ciosCo;
                }
            }
            else
            {
                //jego cel jest wciaz daleko, idz w przod
                animatorPostaci.SetBool("atakuje", false);
                agent.isStopped = false;
            }
        }
    }


}
