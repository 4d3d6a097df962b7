/*
 * Enemy projectile whose collision outcome depends on the tag of what it hits. A wall-tagged
 * object is destroyed along with the projectile, with a sound and an explosion. A hero-tagged
 * object loses one HP through the scene's game controller and shows a blood puff. Anything else
 * gets a hit puff. Every branch destroys the projectile, and the projectile also disappears once
 * no camera renders it or after its lifetime.
 */
using UnityEngine;

public class PociskPrzeciwnika : MonoBehaviour
{
    private AudioSource źródłoDźwięku;
    private TrailRenderer smuga;

    //obiekty które pojawiają się w response to posiadanej interakcji z przedmiotami na scenie
    public GameObject wybuch;
    public GameObject dymekTrafienia;
    public Transform komponentTransformDymkuTrafienia;
    public GameObject dymekKrwi;
    public Transform komponentTransformDymkuKrwi;

    public float czasŻyciaPocisku = 3.0f;
    public string TagWybuchjącychObiektów = "ściana";
    public string TagKrwawiącychObiektów = "bohater";

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so further collisions can still arrive;
    /// this flag keeps the HP loss to one.
    /// </summary>
    private bool odbralemHP;
    
    void Start()
    {
        //inicjalizacja i wyczyszczenie smugi po wystrzale
        źródłoDźwięku = GetComponent<AudioSource>();
        smuga = GetComponent<TrailRenderer>();
        smuga.Clear();
    }

    private void OnCollisionEnter(Collision trafionyObiekt)
    {
        //za kazdym razem gdy obiekt trafi w inny obiekt
        if (trafionyObiekt.gameObject.CompareTag(TagWybuchjącychObiektów))
        {
            // The projectile's own AudioSource goes away with it, so the clip is played from a
            // temporary source at this spot instead.
            AudioSource.PlayClipAtPoint(źródłoDźwięku.clip, transform.position, 25.0f);
            Instantiate(wybuch, transform.position, transform.rotation);
            Destroy(trafionyObiekt.gameObject);
            Destroy(gameObject);
        }
        else if(trafionyObiekt.gameObject.CompareTag(TagKrwawiącychObiektów))
        {
            //odbierz HP tylko raz na pocisk
            if(!odbralemHP)
            {
                // Needs exactly one object tagged "kontroler" that carries KontrolerGry, or this
                // throws.
                GameObject.FindGameObjectWithTag("kontroler").GetComponent<KontrolerGry>().zmniejszajHP();
                odbralemHP = true;
            }
            // The puff uses the projectile's position but the rotation of the assigned transform.
            Instantiate(dymekKrwi, transform.position, komponentTransformDymkuKrwi.rotation);
            Destroy(gameObject);
        }
        else
        {
            Instantiate(dymekTrafienia, transform.position, komponentTransformDymkuTrafienia.rotation);
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // Each call schedules another delayed destroy; the earliest one wins, about
        // czasŻyciaPocisku seconds after the first frame.
        Destroy(gameObject, czasŻyciaPocisku);
    }

    private void OnBecameInvisible()
    {
        // Fires when no camera renders the object any more, which requires a Renderer on it.
        Destroy(gameObject);
    }
}
