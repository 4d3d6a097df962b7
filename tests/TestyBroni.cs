/*
 * Tests for the weapon, bullet and effect scripts. Karabin builds a hero with a gun and a muzzle,
 * Pocisk<T> builds a bullet with its script, and Cel places a tagged sphere target. Ustaw fills
 * script fields by name, so one builder serves every version of a script. Effect prefabs are
 * tagged Respawn, Finish or Player, and the tests count objects per tag to tell which effect or
 * bullet appeared.
 */
using UnityEngine;
using Xunit;

public class TestyBroni : Scena
{
    // Bohater obrócony w prawo, z karabinem i wylotem przed sobą; pola ustawione jak w inspektorze.
    static AudioSource Karabin<T>() where T : MonoBehaviour, new()
    {
        var bohater = Obiekt("Bohater");
        var broń = Obiekt("Karabin", 0, 1, 0);
        broń.transform.parent = bohater.transform;
        var wylot = Obiekt("Wylot", 0, 1, 1);
        wylot.transform.parent = broń.transform;
        // The rotation is set after the children are attached. It therefore turns the muzzle about
        // the hero's origin from (0, 1, 1) to (1, 1, 0), so shots leave at y 1 and z 0 heading
        // along +x, as Strzela checks.
        bohater.transform.rotation = Quaternion.Euler(0, 90, 0);
        var dźwięk = broń.AddComponent<AudioSource>();
        var karabin = broń.AddComponent<T>();
        var pocisk = Prefab("pocisk");
        pocisk.AddComponent<Rigidbody>();
        Ustaw(karabin, "prafabPocisku", pocisk);
        Ustaw(karabin, "pozycjaWylotuPocisku", wylot.transform);
        Ustaw(karabin, "błysk", Prefab("Respawn"));
        Ustaw(karabin, "pozycjaBłysku", wylot.transform);
        return dźwięk;
    }

    /// <summary>
    /// GetField with a name alone finds only public fields. ?. skips a name the script lacks, so
    /// every version of a script can be built the same way.
    /// </summary>
    static void Ustaw(Object skrypt, string pole, object wartość) => skrypt.GetType().GetField(pole)?.SetValue(skrypt, wartość);

    static void Strzela<T>() where T : MonoBehaviour, new()
    {
        var dźwięk = Karabin<T>();
        // The first frame of "left ctrl" fires one bullet. The following 0.45 s of "mouse 0" adds
        // two more, about 0.2 s and 0.4 s after it, for three in all. A further second without
        // keys must add none.
        Graj(1 / 60f, "left ctrl");
        Assert.Equal(1, Ile("pocisk"));
        Graj(0.45f, "mouse 0");
        var pociski = GameObject.FindGameObjectsWithTag("pocisk");
        Assert.Equal(3, pociski.Length);
        Assert.All(pociski, p => Blisko(Vector3.right, p.GetComponent<Rigidbody>().velocity.normalized));
        Assert.All(pociski, p => Blisko(new Vector3(p.transform.position.x, 1, 0), p.transform.position));
        Assert.True(dźwięk.isPlaying);
        Graj(1);
        Assert.Equal(3, Ile("pocisk"));
    }

    [Fact]
    public void KarabinStrzelaCo02Sekundy() => Strzela<Karabin>();

    [Fact]
    public void KarabinZDźwiękiemStrzelaCo02Sekundy() => Strzela<KarabinV2zDźwiękiem>();

    [Fact]
    public void KarabinOstatecznyStrzelaCo02SekundyZBłyskiem()
    {
        Strzela<KarabinWERSJA_OSTATECZNA>();
        // One flash per shot gives three Respawn objects.
        Assert.Equal(3, Ile("Respawn"));
    }

    static T Pocisk<T>(float x, float z) where T : MonoBehaviour, new()
    {
        var pocisk = Pocisk(x, z);
        pocisk.AddComponent<TrailRenderer>();
        pocisk.AddComponent<AudioSource>();
        var skrypt = pocisk.AddComponent<T>();
        Ustaw(skrypt, "wybuch", Prefab("Respawn"));
        Ustaw(skrypt, "dymekTrafienia", Prefab("Finish"));
        // The transforms for the hit effects are the bullet's own, so the effects appear where it
        // hits.
        Ustaw(skrypt, "komponentTransformDymkuTrafienia", pocisk.transform);
        Ustaw(skrypt, "dymekKrwi", Prefab("Player"));
        Ustaw(skrypt, "komponentTransformDymkuKrwi", pocisk.transform);
        return skrypt;
    }

    static GameObject Cel(float x, float z, string tag)
    {
        // With the default radius of 0.5, a target placed 0.5 from a bullet of radius 0.2 lies
        // within the sum of their radii.
        var cel = Obiekt("Cel", x, 0, z, tag);
        cel.AddComponent<SphereCollider>();
        return cel;
    }

    [Fact]
    public void PociskZnikaPoZderzeniuIGdyŻadnaKameraGoNieWidzi()
    {
        Obiekt("Kamera", 0, 0, -1).AddComponent<Camera>();
        var lecący = Pocisk<Pocisk>(0, 5);
        // The camera at z -1 faces +z. This bullet starts at z 5 with velocity -20, so after one
        // frame it is still in front of the camera. After half a second it is near z -5, behind
        // the camera, where Camera.Sees fails because the offset has no positive part along
        // forward.
        lecący.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -20);
        var trafiający = Pocisk<Pocisk>(5, 5);
        Cel(5, 5.5f, "Untagged");
        Graj(1 / 60f);
        Assert.True(trafiający == null);
        Assert.False(lecący == null);
        Graj(0.5f);
        Assert.True(lecący == null);
    }

    [Fact]
    public void PociskV4WysadzaTylkoŚcianę()
    {
        // Only the wall is destroyed by the V4 bullet, with one explosion. Against the target
        // tagged przeciwnik, both that bullet and its target survive the frame, and the bullet is
        // gone only by 2.1 s.
        var pocisk = Pocisk<PociskV4zEksplozją>(0, 0);
        var ściana = Cel(0, 0.5f, "ściana");
        var inny = Pocisk<PociskV4zEksplozją>(5, 0);
        var skrzynia = Cel(5, 0.5f, "przeciwnik");
        Graj(1 / 60f);
        Assert.True(pocisk == null);
        Assert.True(ściana == null);
        Assert.Equal(1, Ile("Respawn"));
        Assert.False(inny == null);
        Assert.False(skrzynia == null);
        Graj(2.1f);
        Assert.True(inny == null);
    }

    [Theory]
    [InlineData("ściana", "Respawn")]
    [InlineData("przeciwnik", "Player")]
    [InlineData("bohater", "Finish")]
    public void PociskOstatecznyWybuchaKrwawiLubDymi(string tagCelu, string efekt)
    {
        // Each target tag selects one effect, and exactly one effect appears in total. Only the
        // wall is destroyed. The bullet at x 9 hits nothing and must vanish by 2.1 s.
        var pocisk = Pocisk<PociskWERSJA_OSTATECZNA>(0, 0);
        var cel = Cel(0, 0.5f, tagCelu);
        var chybiony = Pocisk<PociskWERSJA_OSTATECZNA>(9, 0);
        Graj(1 / 60f);
        Assert.True(pocisk == null);
        Assert.Equal(tagCelu == "ściana", cel == null);
        Assert.Equal(1, Ile(efekt));
        Assert.Equal(1, Ile("Respawn") + Ile("Player") + Ile("Finish"));
        Graj(2.1f);
        Assert.True(chybiony == null);
    }

    [Fact]
    public void EfektZnikaPo01Sekundy()
    {
        // Six frames (0.1 s) leave the effect alive, and two more remove it.
        var efekt = Obiekt("Błysk").AddComponent<ZabijMniePoCzasieWERSJA_OSTATECZNA>();
        Graj(0.1f);
        Assert.False(efekt == null);
        Graj(2 / 60f);
        Assert.True(efekt == null);
    }

    [Theory]
    [InlineData("ściana", "Respawn", "100")]
    [InlineData("bohater", "Player", "99")]
    [InlineData("przeciwnik", "Finish", "100")]
    public void PociskPrzeciwnikaWybuchaZabieraHpLubDymi(string tagCelu, string efekt, string hp)
    {
        // The controller is built first because it holds the HP text the enemy bullet lowers. A
        // "bohater" target costs one HP, from 100 to 99, while walls and enemies leave 100.
        var kontroler = Kontroler();
        var pocisk = Pocisk<PociskPrzeciwnika>(0, 0);
        var cel = Cel(0, 0.5f, tagCelu);
        Graj(1 / 60f);
        Assert.True(pocisk == null);
        Assert.Equal(tagCelu == "ściana", cel == null);
        Assert.Equal(1, Ile(efekt));
        Assert.Equal(hp, kontroler.tekstZHPBohatera.text);
    }

    [Fact]
    public void PociskPrzeciwnikaZabieraJedenHpNawetPrzyDwóchTrafieniach()
    {
        var kontroler = Kontroler();
        Pocisk<PociskPrzeciwnika>(0, 0);
        Cel(0, 0.5f, "bohater");
        Cel(0, -0.5f, "bohater");
        // Targets at z 0.5 and -0.5 both touch the bullet in the same frame. Two blood effects
        // appear, but the HP drops only once.
        Graj(1 / 60f);
        Assert.Equal(2, Ile("Player"));
        Assert.Equal("99", kontroler.tekstZHPBohatera.text);
    }
}
