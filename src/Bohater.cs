/*
 * Drives a player character each frame. Update first sets the integer animator parameter animacja
 * from the movement, crouch and aim axes, then ruchPostaciV1 moves the CharacterController found
 * in Start. kierunekRuchu keeps the velocity between frames, so speed set on the ground carries
 * through a jump while gravity lowers its vertical part. ruchPostaciV2 and ruchPostaciV3 are other
 * movement schemes over the same fields.
 */
using UnityEngine;

public class Bohater : MonoBehaviour
{
    public Animator animatorPostaci;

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
        animacjaPostaci();

        ruchPostaciV1();
    }

    void animacjaPostaci() 
    {
        Vector3 kierunek = new Vector3(Input.GetAxis("Horizontal"),
            0, Input.GetAxis("Vertical"));
        
        //Rest            
        if (kierunek == Vector3.zero) 
        {
        
            // With no movement, crouching wins over aiming: the state is 7 if Kucanie is positive,
            // otherwise 5 or 6 by the sign of the aim axis, otherwise 0.
            if (Input.GetAxis("Kucanie") > 0) 
            {                
                animatorPostaci.SetInteger("animacja", 7);
            } 
            else if (Input.GetAxis("Celuj Do Góry") > 0) 
            { 
                animatorPostaci.SetInteger("animacja", 5);
            } 
            else if (Input.GetAxis("Celuj Do Góry") < 0) 
            { 
                animatorPostaci.SetInteger("animacja", 6);
            } 
            else 
            { 
                animatorPostaci.SetInteger("animacja", 0);
            }
        } 
        //Biegnie do przodu
        else if(Input.GetButton ("Jump")
            && Input.GetAxis ("Vertical") > 0 
            && Input.GetAxis ("Kucanie")<=0 )
        {
            // This is tested before the plain forward branch, so holding Jump while moving forward
            // without crouching gives 12, not 1.
            animatorPostaci.SetInteger ("animacja", 12);
        }
        else if(Input.GetAxis ("Vertical") > 0 && Input.GetAxis ("Kucanie")<=0 )
        {
            animatorPostaci.SetInteger ("animacja", 1);
        }

            //jdzie do tyłu
        else if (Input.GetAxis ("Vertical") < 0 && Input.GetAxis ("Kucanie") <= 0)
        {
            animatorPostaci.SetInteger ("animacja", 2);
        }

            //idzie w prawo
        else if (Input.GetAxis ("Vertical") == 0 && 
             Input.GetAxis ("Horizontal") > 0 &&
             Input.GetAxis ("Kucanie") <= 0)
        {
            // The strafe states need Vertical to be exactly zero, because any forward or backward
            // input was already caught above.
            animatorPostaci.SetInteger ("animacja", 3);
        }

            //idzie w lewo
        else if (Input.GetAxis ("Vertical") == 0 && 
             Input.GetAxis ("Horizontal") < 0 &&
             Input.GetAxis ("Kucanie") <= 0)
        {
            animatorPostaci.SetInteger ("animacja", 4);
        }

            //kucajac do przodu (strafe)
        else if (Input.GetAxis ("Vertical") > 0 
             && Input.GetAxis ("Kucanie") > 0)
        {
            // When Kucanie is positive, Vertical takes priority over Horizontal; for example
            // Vertical 0.5 with Horizontal -1 gives 8, not 11.
            animatorPostaci.SetInteger ("animacja", 8);
        }

            //kucajac do tylu (strafe)
        else if (Input.GetAxis ("Vertical") < 0 
             && Input.GetAxis ("Kucanie") > 0)
        {
            animatorPostaci.SetInteger ("animacja", 9);
        }

            //kucajac w prawo (strafe)
        else if (Input.GetAxis ("Horizontal") > 0
             && Input.GetAxis ("Kucanie") > 0)
        {
            animatorPostaci.SetInteger ("animacja", 10);
        }

            //kucajac w lewo (strafe)
        else if (Input.GetAxis ("Horizontal") < 0 
            && Input.GetAxis ("Kucanie") > 0)
        {
            animatorPostaci.SetInteger ("animacja", 11);
        }
    }

    void ruchPostaciV1() 
    {
        // Mouse X turns the character every frame, whether it is grounded or not.
        transform.Rotate(0, Input.GetAxis("Mouse X") * szybkośćObrotu, 0);

        if (kontrolerPostaci.isGrounded) 
        {

            // Velocity is rebuilt only on the ground, from local input into world space; for
            // example Vertical 1 at speed 6 gives 6 units per second forward. In the air the old
            // value is kept.
            kierunekRuchu = new Vector3( Input.GetAxis("Horizontal"), 0,
                Input.GetAxis("Vertical"));
            kierunekRuchu = transform.TransformDirection(kierunekRuchu);
            kierunekRuchu *= szybkośćChodzenia;

            if (Input.GetButton("Jump")
                && Input.GetAxis("Vertical") > 0 
                && Input.GetAxis("Kucanie") <= 0) {
                // This is the same test as the branch that picks state 12, so that animation and
                // the jump start together.
                kierunekRuchu.y = szybkośćSkoku;
            }
        }

        // Gravity is applied on the ground too, which presses the controller down so isGrounded
        // stays true. With the defaults a jump starts at 10, loses 20 per second and peaks after
        // 0.5 seconds.
        kierunekRuchu.y -= grawitacja * Time.deltaTime;
        kontrolerPostaci.Move(kierunekRuchu *Time.deltaTime);
    }

    /// <summary>
    /// This variant uses only forward and backward input and jumps on Jump alone.
    /// </summary>
    void ruchPostaciV2() {
        transform.Rotate(0, Input.GetAxis("Mouse X") * szybkośćObrotu, 0);

        if (kontrolerPostaci.isGrounded) {
            
            kierunekRuchu = new Vector3(0, 0,
                Input.GetAxis("Vertical")); 
            kierunekRuchu = transform.TransformDirection(kierunekRuchu);
            kierunekRuchu *= szybkośćChodzenia;

            if (Input.GetButton("Jump")) {
                kierunekRuchu.y = szybkośćSkoku;
            }
        }

        kierunekRuchu.y -= grawitacja * Time.deltaTime;
        kontrolerPostaci.Move(kierunekRuchu *Time.deltaTime);
    }

    void ruchPostaciV3() {
        // This variant turns with Horizontal instead of the mouse. SimpleMove applies its own
        // gravity and ignores vertical speed, so it has no jump.
        transform.Rotate(0, Input.GetAxis("Horizontal") * szybkośćObrotu, 0);

        Vector3 forward = transform.TransformDirection(Vector3.forward);
        float curSpeed = szybkośćChodzenia * 
            Input.GetAxis("Vertical") ;
        kontrolerPostaci.SimpleMove(forward * curSpeed);
    }
}
