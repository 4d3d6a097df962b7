using UnityEngine;

/// <summary>
/// Raises the wall's animation when any collider enters its trigger and lowers it on any exit,
/// whatever the collider's tag.
/// </summary>
public class ŚcianaWgóręOrazWdół : MonoBehaviour
{
    private Animator animatorSciany;

    void Start()
    {
        animatorSciany = GetComponent<Animator>(); //inicjalizacja animacji przy rozpoczeciu gry
    }
    
    private void OnTriggerEnter(Collider coś)
    {
        animatorSciany.SetBool("DoGóry", true);
    }

    private void OnTriggerExit(Collider coś)
    {
        animatorSciany.SetBool("DoGóry", false);
    }
}
