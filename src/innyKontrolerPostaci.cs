/*
 * Each frame Update reads Fire1 into strzela and sets the animator's shooting and walking flags,
 * then ruchPostaciV1 moves the character. Horizontal rotates the character and Vertical moves it,
 * so left and right turn instead of strafe. While firing the character still turns but neither
 * moves nor falls, because Move is skipped.
 */
using UnityEngine;

public class innyKontrolerPostaci : MonoBehaviour {

	// referencje do komponentów postaci
	// do ustawienia w edytorze na panelu kontrolera
	// komponent zawierający animacje postaci
	public Animator animatorPostaci;

    /// <summary>
    /// This is shared between Update and the movement methods; movement runs only when it is
    /// exactly zero.
    /// </summary>
    float strzela;
    public float szybkośćObrotu = 3f;
    
    public float szybkośćChodzenia = 6f;
    public float szybkośćSkoku = 20f;
    public float grawitacja = 4f;

    // kierunek ruchu postaci
    private Vector3 kierunekRuchu = Vector3.zero;

    void Update() {
        strzela = Input.GetAxis("Fire1");

        // idzie is updated only when not firing; while firing it keeps its last value.
        if (strzela > 0) {
            animatorPostaci.SetBool("strzela", true);
        } else {
            animatorPostaci.SetBool("strzela", false);

            Vector3 kierunek = new Vector3(Input.GetAxis("Horizontal"),
                0, Input.GetAxis("Vertical"));

            if (kierunek == Vector3.zero) {
                animatorPostaci.SetBool("idzie", false);
            } else {
                animatorPostaci.SetBool("idzie", true);
            }
        }

        ruchPostaciV1();

        
    }

    // http://answers.unity3d.com/questions/65820/simple-controller-movement-script-c.html
    void ruchPostaciV1() {
        // The component is looked up on every call, so a CharacterController must sit on this
        // GameObject.
        CharacterController kontrolerPostaci = GetComponent<CharacterController>();

        transform.Rotate(0, Input.GetAxis("Horizontal") * szybkośćObrotu, 0);

        if (strzela == 0) { 

            if (kontrolerPostaci.isGrounded) {

                // Grounded velocity comes from forward and backward input only, turned into world
                // space and scaled by szybkośćChodzenia.
                kierunekRuchu = new Vector3( 0, 0, Input.GetAxis("Vertical"));
                kierunekRuchu = transform.TransformDirection(kierunekRuchu);
                kierunekRuchu *= szybkośćChodzenia;

                if (Input.GetButton("Jump")) {
                    kierunekRuchu.y = szybkośćSkoku;
                }
            }

            // With the defaults a jump starts at 20 and loses 4 per second, so it rises for 5
            // seconds of time spent not firing.
            kierunekRuchu.y -= grawitacja * Time.deltaTime;
            kontrolerPostaci.Move(kierunekRuchu *Time.deltaTime);
        }
    }

    void ruchPostaciV2() {
        CharacterController kontrolerPostaci = GetComponent<CharacterController>();

        if (strzela == 0) { 

            if (kontrolerPostaci.isGrounded) {
                
                // This variant strafes with Horizontal and does not rotate.
                kierunekRuchu = new Vector3( Input.GetAxis("Horizontal"), 0,
                    Input.GetAxis("Vertical") ); 
                kierunekRuchu = transform.TransformDirection(kierunekRuchu);
                kierunekRuchu *= szybkośćChodzenia;

                if (Input.GetButton("Jump")) {
                    kierunekRuchu.y = szybkośćSkoku;
                }
            }

            kierunekRuchu.y -= grawitacja * Time.deltaTime;
            kontrolerPostaci.Move(kierunekRuchu *Time.deltaTime);
        }
    }

    void ruchPostaciV3() {
        CharacterController kontrolerPostaci = GetComponent<CharacterController>();

        transform.Rotate(0, Input.GetAxis("Horizontal") * szybkośćObrotu, 0);

        // SimpleMove applies its own gravity and ignores vertical speed, so this variant has no
        // jump.
        if (strzela == 0) {
            Vector3 forward = transform.TransformDirection(Vector3.forward);
            float curSpeed = szybkośćChodzenia * 
                Input.GetAxis("Vertical") ;
            kontrolerPostaci.SimpleMove(forward * curSpeed);
        }
    }

}
