/*
 * Moves a CharacterController from input each frame without any animator. Mouse X turns the
 * character, grounded input sets a world-space velocity kept in kierunekRuchu, and then gravity
 * and Move run every frame.
 */
using UnityEngine;

//Skrypt 2 - ruch postaci
public class BohaterBezAnimacji : MonoBehaviour
{
    //CharacterController = komponent fizyczny do pseudo-ruchu naszej postaci
    CharacterController kontrolerPostaci;
    public float szybkośćObrotu = 3f;
    
    public float szybkośćChodzenia = 6f;
    public float szybkośćSkoku = 10f;
    public float grawitacja = 20f;

    // kierunek ruchu postaci
    private Vector3 kierunekRuchu = Vector3.zero;

    void Start() 
    {
        kontrolerPostaci = GetComponent<CharacterController>();
    }

    void Update() 
    {
        ruchPostaci();
    }

    void ruchPostaci() 
    {
        transform.Rotate(0, Input.GetAxis("Mouse X") * szybkośćObrotu, 0);

        if (kontrolerPostaci.isGrounded) 
        {

            kierunekRuchu = new Vector3( Input.GetAxis("Horizontal"), 0,
                Input.GetAxis("Vertical"));
            kierunekRuchu = transform.TransformDirection(kierunekRuchu);
            kierunekRuchu *= szybkośćChodzenia;

            // A jump needs forward input and no crouch. In the air the grounded velocity is
            // reused, so horizontal speed carries through the jump.
            if (Input.GetButton("Jump")
                && Input.GetAxis("Vertical") > 0
                && Input.GetAxis("Kucanie") <= 0)
            {
                kierunekRuchu.y = szybkośćSkoku;
            }
        }

        kierunekRuchu.y -= grawitacja * Time.deltaTime;
        kontrolerPostaci.Move(kierunekRuchu *Time.deltaTime);
    }
}
