/*
 * Tests for the player character scripts, each run on a fresh engine by the base class. Postać
 * puts a script on an object together with a CharacterController and an Animator. Graj holds keys
 * for a number of 1/60 s frames, and ObróćMyszą turns a character through mouse input. The tests
 * then read back position, facing and the animator's parameters. Every position rests on the
 * controller's floor at y = 0, so a landing shows as y returning to exactly 0.
 */
using UnityEngine;
using Xunit;

public class TestyBohaterow : Scena
{
    /// <summary>
    /// The object is named after the script type. The script is added last, so the controller and
    /// animator are already on the object when it is attached. The animator is handed out
    /// separately because most tests must set it into the script's public field themselves.
    /// </summary>
    static T Postać<T>(out Animator animator) where T : MonoBehaviour, new()
    {
        var obiekt = Obiekt(typeof(T).Name);
        obiekt.AddComponent<CharacterController>();
        animator = obiekt.AddComponent<Animator>();
        return obiekt.AddComponent<T>();
    }

    /// <summary>
    /// Host.Mouse gets 1 and 0 after the position for the turn, then 0 and 0 again so later frames
    /// stop turning. The turn lasts stopnie / 3 frames: 90 gives 30 frames, or 0.5 s, so the tests
    /// expect three degrees of turn per frame.
    /// </summary>
    static void ObróćMyszą(float stopnie)
    {
        Host.Mouse(Vector3.zero, 1, 0);
        Graj(stopnie / 3 / 60);
        Host.Mouse(Vector3.zero, 0, 0);
    }

    [Fact]
    public void BohaterChodziWzdłużKierunkuSkaczeIMaAnimacje()
    {
        var bohater = Postać<Bohater>(out var animator);
        bohater.animatorPostaci = animator;
        Graj(0.5f, "w");
        // Half a second of "w" from the origin carries the hero about 2.9 units along +z.
        Blisko(new Vector3(0, 0, 2.9f), bohater.transform.position);
        ObróćMyszą(90);
        Graj(0.5f, "w");
        Assert.Equal(1, animator.GetInteger("animacja"));
        // After the 90° turn the same key moves along +x instead, 3 units from x 0 to x 3, with
        // animacja 1.
        Blisko(new Vector3(3, 0, 2.9f), bohater.transform.position);
        Graj(0.5f, "d");
        Assert.Equal(3, animator.GetInteger("animacja"));
        // With the hero facing +x, "d" moves it toward -z, 3 units from 2.9 to -0.1, with animacja
        // 3.
        Blisko(new Vector3(3, 0, -0.1f), bohater.transform.position);
        Graj(0.1f, "w", "space");
        Assert.Equal(12, animator.GetInteger("animacja"));
        // Six frames of "w" with space give animacja 12 and lift the hero above 0.5.
        Assert.True(bohater.transform.position.y > 0.5f);
        Graj(2);
        // Two seconds without keys bring the hero back down, where the controller clamps y to
        // exactly 0, and animacja returns to 0.
        Assert.Equal(0, bohater.transform.position.y);
        Assert.Equal(0, animator.GetInteger("animacja"));
    }

    /// <summary>
    /// Each row holds its keys for a single frame, so the animation must follow the keys held in
    /// that frame. The rows fix precedence: "c" with "r" gives 7, not the 5 of "r" alone, and "w"
    /// with "d" gives 1, not the 3 of "d" alone. Crouching turns the moves into 8 to 11.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(7, "c", "r")]
    [InlineData(5, "r")]
    [InlineData(6, "f")]
    [InlineData(12, "w", "space")]
    [InlineData(1, "w", "d")]
    [InlineData(2, "s", "space")]
    [InlineData(3, "d")]
    [InlineData(4, "a")]
    [InlineData(8, "w", "c", "space")]
    [InlineData(9, "s", "c")]
    [InlineData(10, "d", "c")]
    [InlineData(11, "a", "c")]
    public void AnimacjaBohateraWedługPierwszeństwa(int animacja, params string[] klawisze)
    {
        var bohater = Postać<Bohater>(out var animator);
        bohater.animatorPostaci = animator;
        Graj(1 / 60f, klawisze);
        Assert.Equal(animacja, animator.GetInteger("animacja"));
    }

    [Theory]
    [InlineData(true, "w", "space")]
    [InlineData(false, "space")]
    [InlineData(false, "w", "c", "space")]
    public void SkokTylkoDoPrzoduIBezKucania(bool skacze, params string[] klawisze)
    {
        var bohater = Postać<Bohater>(out var animator);
        bohater.animatorPostaci = animator;
        var bezAnimacji = Postać<BohaterBezAnimacji>(out _);
        // isGrounded starts false and only Move sets it, so a tenth of a second without keys lets
        // both characters touch the floor before the keys go down. Input is shared by the scene,
        // so both get the same keys.
        Graj(0.1f);
        Graj(0.1f, klawisze);
        Assert.Equal(skacze, bohater.transform.position.y > 0);
        Assert.Equal(skacze, bezAnimacji.transform.position.y > 0);
    }

    [Fact]
    public void BohaterBezAnimacjiChodziObracaSięISkacze()
    {
        var bohater = Postać<BohaterBezAnimacji>(out _);
        ObróćMyszą(90);
        Graj(0.5f, "w", "a");
        // After the 90° turn, "w" with "a" moves the character 3 units along +x and 3 along +z in
        // half a second. The diagonal is therefore the sum of both directions, not cut to one
        // speed.
        Blisko(new Vector3(3, 0, 3), bohater.transform.position);
        Graj(0.1f, "w", "space");
        Assert.True(bohater.transform.position.y > 0.5f);
        Graj(2);
        Assert.Equal(0, bohater.transform.position.y);
    }

    [Fact]
    public void InnyKontrolerObracaIdzieSkaczeAStrzelaStojąc()
    {
        var postać = Postać<innyKontrolerPostaci>(out var animator);
        postać.animatorPostaci = animator;
        Graj(0.5f, "d");
        // "d" only turns this character. Its position after the following "w" is exactly (3, 0,
        // 0), which shows the turn did not move it.
        Blisko(Vector3.right, postać.transform.forward);
        Graj(0.5f, "w");
        Assert.True(animator.GetBool("idzie"));
        Blisko(new Vector3(3, 0, 0), postać.transform.position);
        Graj(0.5f, "w", "left ctrl");
        Assert.True(animator.GetBool("strzela"));
        // Holding "left ctrl" together with "w" sets strzela and keeps the character at (3, 0, 0),
        // so it does not walk while shooting.
        Blisko(new Vector3(3, 0, 0), postać.transform.position);
        Graj(0.1f);
        Assert.False(animator.GetBool("idzie"));
        Graj(0.1f, "space");
        Assert.True(postać.transform.position.y > 0.5f);
    }

    [Fact]
    public void KontrolerPostaciIdzieOsiamiŚwiataIPatrzyNaMysz()
    {
        var kamera = Obiekt("Kamera", 0, 10, 0, "MainCamera").AddComponent<Camera>();
        // Euler(90, 0, 0) turns the camera's forward from +z to -y, so from 10 above the origin it
        // looks straight down at the floor.
        kamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        var postać = Postać<KontrolerPostaci>(out var animator);
        postać.bodyAnimator = animator;
        // Mask 1 selects layer 0, which holds the floor, so the mouse ray can hit it.
        postać.maskaWarstwy = 1;
        // Mysz drga na prawo od bohatera, jak ręka gracza: punkt na podłodze leży na osi x.
        for (int i = 0; i < 60; i++)
        {
            Host.Mouse(new Vector3(700 + i % 2 * 50, 300, 0), 0, 0);
            Graj(1 / 60f);
        }
        Assert.Equal(21, animator.GetInteger("animation"));
        Blisko(Vector3.right, postać.transform.forward);
        Graj(0.5f, "w");
        Assert.Equal(18, animator.GetInteger("animation"));
        Assert.Equal(0, postać.transform.position.x, 3);
        // Half a second of "w" moves the character about 25 along world +z while it faces +x, and
        // x stays 0 to three places.
        Assert.InRange(postać.transform.position.z, 24.5f, 25.5f);
    }

    [Fact]
    public void DlaEfektówWybuchuIdziePoXWysadzaKlocekISkacze()
    {
        var obiekt = Obiekt("Gracz");
        obiekt.AddComponent<CharacterController>();
        var dźwięk = obiekt.AddComponent<AudioSource>();
        var gracz = obiekt.AddComponent<DlaEfektowWybuchu>();
        gracz.wybuch = Prefab("Respawn");
        gracz.dym = Prefab("Finish");
        gracz.klipSkoku = new AudioClip();
        gracz.klipWybuchu = new AudioClip();
        // The kinematic body is only 0.8 from the player, while both spheres have radius 0.5. The
        // block at x 3 lies on the player's path along +x.
        var kinematyczny = Obiekt("Kinematyczny", 0, 0, 0.8f);
        kinematyczny.AddComponent<SphereCollider>();
        kinematyczny.AddComponent<Rigidbody>().isKinematic = true;
        var klocek = Obiekt("Klocek", 3, 0, 0);
        klocek.AddComponent<SphereCollider>();
        klocek.AddComponent<Rigidbody>();
        Graj(0.3f, "d");
        Assert.False(klocek == null);
        Graj(0.2f, "d");
        Assert.True(klocek == null);
        Assert.False(kinematyczny == null);
        // The block still exists after 0.3 s of "d" and is gone by 0.5 s. The kinematic body
        // survives, and the player's z stays 0. The explosion clip, one Respawn and one Finish
        // object mark the blast.
        Assert.Equal(0, obiekt.transform.position.z);
        Assert.Same(gracz.klipWybuchu, dźwięk.clip);
        Assert.Equal(1, Ile("Respawn"));
        Assert.Equal(1, Ile("Finish"));
        Graj(0.1f, "space");
        Assert.True(obiekt.transform.position.y > 0.3f);
        Assert.Same(gracz.klipSkoku, dźwięk.clip);
        // isPlaying stays true once Play has run, so it shows only that the jump sound was started
        // at some point.
        Assert.True(dźwięk.isPlaying);
    }
}
