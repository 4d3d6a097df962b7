using UnityEngine;

/// <summary>
/// Reacts only to objects tagged "ściana", destroying them and itself. Any other hit leaves the
/// bullet flying until its lifetime ends or it leaves view.
/// </summary>
public class PociskV4zEksplozją : MonoBehaviour
{
    private AudioSource źródłoDźwięku;
    private TrailRenderer smuga;

    //obiekt który pojawi się w response to posiadanej interakcjis obiektem
    public GameObject wybuch;

    public float czasŻyciaPocisku = 2.0f;

    void Start()
    {
        źródłoDźwięku = GetComponent<AudioSource>(); //inicjalizacja dźwięków
        smuga = GetComponent<TrailRenderer>();       //inicjalizacja smugi
        smuga.Clear();                               //czyszczenie po wystrzale
    }

    private void OnCollisionEnter(Collision trafionyObiekt)
    {
        //za kazdym razem gdy obiekt trafi w inny obiekt
        if (trafionyObiekt.gameObject.CompareTag("ściana"))
        {
            // The sound lives on a temporary object, so it keeps playing after this bullet is
            // gone.
            AudioSource.PlayClipAtPoint(źródłoDźwięku.clip, transform.position, 25.0f);
            Instantiate(wybuch, transform.position, transform.rotation);
            Destroy(trafionyObiekt.gameObject);
            Destroy(gameObject);
        }
    }

    void Update()
    {
        Destroy(gameObject, czasŻyciaPocisku);
    }

    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
