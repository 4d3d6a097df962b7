/*
 * Player projectile that sorts collisions by tag, in the same three ways as the enemy projectile.
 * A hit on TagWybuchjącychObiektów destroys both objects and plays a sound and an explosion. A hit
 * on TagKrwawiącychObiektów shows blood, and anything else shows a hit puff. The projectile is
 * also removed when it leaves view or after about two seconds.
 */
using UnityEngine;

public class PociskWERSJA_OSTATECZNA : MonoBehaviour
{
    private AudioSource źródłoDźwięku;
    private TrailRenderer smuga;

    //obiekty które pojawiają się w response to posiadanej interakcjis obiektem
    public GameObject wybuch;
    public GameObject dymekTrafienia;
    public Transform komponentTransformDymkuTrafienia;
    public GameObject dymekKrwi;
    public Transform komponentTransformDymkuKrwi;

    public float czasŻyciaPocisku = 2.0f;
    public string TagWybuchjącychObiektów = "ściana";
    public string TagKrwawiącychObiektów = "przeciwnik";
    
    void Start()
    {
        źródłoDźwięku = GetComponent<AudioSource>(); //inicjalizacja dźwięków
        smuga = GetComponent<TrailRenderer>();       //inicjalizacja smugi
        smuga.Clear();                               //czyszczenie po wystrzale
    }

    void Update()
    {
        Destroy(gameObject, czasŻyciaPocisku);
    }

    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    private void OnCollisionEnter(Collision trafionyObiekt)
    {
        // Walls are checked first, so the wall tag wins if both tag fields are set to the same
        // value.
        if (trafionyObiekt.gameObject.CompareTag(TagWybuchjącychObiektów))
        {
            AudioSource.PlayClipAtPoint(źródłoDźwięku.clip, transform.position, 25.0f);
            Instantiate(wybuch, transform.position, transform.rotation);
            Destroy(trafionyObiekt.gameObject);
            Destroy(gameObject);
        }
        else if(trafionyObiekt.gameObject.CompareTag(TagKrwawiącychObiektów))
        {
            // A GameObject has a single tag, so HP is taken only when TagKrwawiącychObiektów is
            // set to "bohater"; with the default "przeciwnik" this block is never entered.
            if(trafionyObiekt.gameObject.CompareTag("bohater"))
            {
                GameObject.FindGameObjectWithTag("kontroler").GetComponent<KontrolerGry>().zmniejszajHP();
            }
            // There is no once-only guard here, but the projectile is destroyed right after the
            // puff is spawned.
            Instantiate(dymekKrwi, transform.position, komponentTransformDymkuKrwi.rotation);
            Destroy(gameObject);
        }
        else
        {
            Instantiate(dymekTrafienia, transform.position, komponentTransformDymkuTrafienia.rotation);
            Destroy(gameObject);
        }
    }
}
