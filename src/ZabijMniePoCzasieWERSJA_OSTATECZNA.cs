using UnityEngine;

//Chodzi o to, że bym miał statyczny czas doceowania tj. 0.1s
// i wsiebie dodam zeby mi gameobject to niszczyl xd
//pprzy pociskach serio
//to tak glownie dla szybkostrzelnych spluwek ez stuff
//i dla podwojnego wolania z pewnych powodow

public class ZabijMniePoCzasieWERSJA_OSTATECZNA : MonoBehaviour
{
    //w sekundach
    public float czasŻyciaWsekundach = 0.1f;
    
    void Update()
    {
        // Removes the object czasŻyciaWsekundach seconds after it appears, 0.1 s by default.
        Destroy(gameObject, czasŻyciaWsekundach);
    }
}
