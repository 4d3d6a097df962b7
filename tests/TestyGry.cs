/*
 * Tests for the menu, the cameras, the game controller, the rising wall and the boundary builder.
 * LoadScene in this engine destroys every object at once, so a test that goes on after a scene
 * change builds a new controller. AktywnaScena reads the loaded scene's name. Each delay is
 * bracketed between two Graj calls, one just short of it and one just past it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using WeldeRo;
using Xunit;

public class TestyGry : Scena
{
    /// <summary>
    /// A Scene left at its default has a null name, which the Null checks below read as nothing
    /// loaded yet.
    /// </summary>
    static string AktywnaScena => SceneManager.GetActiveScene().name;

    [Fact]
    public void MenuStartoweŁadujeScenę1IZamykaGrę()
    {
        var menu = Obiekt("Menu").AddComponent<MenuStartowe>();
        // The button methods are called directly. Quitting only sets Host.QuitRequested through
        // Application.Quit.
        menu.RozpocznijGrę();
        Assert.Equal("Scena1", AktywnaScena);
        Assert.False(Host.QuitRequested);
        menu.ZakonczGrę();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void KameraDoganiaCelIZostajeGdyGoZniszczono()
    {
        var cel = Obiekt("Cel", 10, 0, 0);
        var kamera = Obiekt("Kamera").AddComponent<Kamera>();
        kamera.sledzonyObiekt = cel;
        kamera.szybkoscRuchu = 6;
        Graj(1 / 60f);
        // One frame moves the camera from x 0 to x 1, a tenth of the 10-unit gap, matching 6 ×
        // 1/60. Two more seconds close the gap to within 0.01.
        Blisko(new Vector3(1, 0, 0), kamera.transform.position);
        Graj(2);
        Blisko(cel.transform.position, kamera.transform.position);
        cel.transform.position = new Vector3(20, 0, 0);
        // The target is moved and destroyed in the same step. The position is sampled after the
        // next frame and must not change for a second, so the camera neither chases the destroyed
        // target nor drifts.
        Object.Destroy(cel);
        Graj(1 / 60f);
        var pozycja = kamera.transform.position;
        Graj(1);
        Assert.Equal(pozycja, kamera.transform.position);
    }

    [Fact]
    public void KlawiszKZamieniaKameryOdRazuICoPółSekundy()
    {
        var kamera1 = Obiekt("Kamera 1").AddComponent<Camera>();
        var kamera2 = Obiekt("Kamera 2").AddComponent<Camera>();
        var słuchacz = kamera2.gameObject.AddComponent<AudioListener>();
        var zmiana = Obiekt("Zmiana").AddComponent<ZmieńKamerę>();
        zmiana.kamera1 = kamera1;
        zmiana.kamera2 = kamera2;
        // After the first frame camera 1 is on, and camera 2 is off together with its listener.
        Graj(1 / 60f);
        Assert.True(kamera1.enabled);
        Assert.False(kamera2.enabled);
        Assert.False(słuchacz.enabled);
        Graj(1 / 60f, "k");
        Assert.False(kamera1.enabled);
        Assert.True(kamera2.enabled);
        // One frame of "k" swaps the cameras at once. Holding "k" for 0.55 s swaps them back once,
        // at the half second, and a second without "k" changes nothing.
        Graj(0.55f, "k");
        Assert.True(kamera1.enabled);
        Assert.False(kamera2.enabled);
        Graj(1);
        Assert.True(kamera1.enabled);
    }

    [Fact]
    public void KontrolerGryLiczyPunktyIHpIKończyGrę()
    {
        var kontroler = Kontroler();
        kontroler.ilePunktówTrzebaZdobyć = 2;
        Graj(1 / 60f);
        Assert.Equal("0", kontroler.tekstZPunktacją.text);
        Assert.Equal("100", kontroler.tekstZHPBohatera.text);
        kontroler.zwiekszajWynik();
        kontroler.zwiekszajWynik();
        kontroler.zmniejszajHP();
        Assert.Equal("2", kontroler.tekstZPunktacją.text);
        Assert.Equal("99", kontroler.tekstZHPBohatera.text);
        // Two points reach the goal. The scene must still be unloaded 1.9 s later and be "Wygrana"
        // by 2.1 s, so the win follows about two seconds after the goal.
        Graj(1.9f);
        Assert.Null(AktywnaScena);
        Graj(0.2f);
        Assert.Equal("Wygrana", AktywnaScena);

        // Loading the win scene destroyed the first controller, so a new one is built.
        kontroler = Kontroler();
        kontroler.stratoweHpBohatera = 1;
        Graj(1 / 60f);
        kontroler.zmniejszajHP();
        Assert.Equal("0", kontroler.tekstZHPBohatera.text);
        // Losing the one HP gives "0". The loss scene arrives between 0.4 and 0.6 s later, and
        // until then the name still reads "Wygrana" from before.
        Graj(0.4f);
        Assert.Equal("Wygrana", AktywnaScena);
        Graj(0.2f);
        Assert.Equal("Przegrana", AktywnaScena);
    }

    [Fact]
    public void PauzaZatrzymujeCzasGrajDalejWznawiaAPrzerwanieWracaDoMenu()
    {
        var kontroler = Kontroler();
        kontroler.ilePunktówTrzebaZdobyć = 1;
        Graj(1 / 60f);
        Assert.False(kontroler.kamera.enabled);
        Assert.False(kontroler.płótno.enabled);
        kontroler.zwiekszajWynik();
        Graj(1 / 60f, "escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(kontroler.kamera.enabled);
        Assert.True(kontroler.płótno.enabled);
        // Escape sets timeScale to 0 and shows the pause camera and canvas. Five seconds then pass
        // without the win scene although the one-point goal is met, so the delay runs on scaled
        // time.
        Graj(5);
        Assert.Null(AktywnaScena);
        kontroler.grajDalej();
        Assert.Equal(1, Time.timeScale);
        Assert.False(kontroler.kamera.enabled);
        Assert.False(kontroler.płótno.enabled);
        // After grajDalej, 2.1 s are enough to reach the win scene.
        Graj(2.1f);
        Assert.Equal("Wygrana", AktywnaScena);

        kontroler = Kontroler();
        Graj(1 / 60f);
        Graj(1 / 60f, "escape");
        // Leaving from the pause loads "Startowa" and sets timeScale back to 1. Time.timeScale is
        // shared, so without that reset later frames would stay stopped.
        kontroler.przerwijGrę();
        Assert.Equal("Startowa", AktywnaScena);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ŚcianaUnosiSięGdyCośWejdzieIOpadaGdyWyjdzie()
    {
        var ściana = Obiekt("Ściana");
        var animator = ściana.AddComponent<Animator>();
        var strefa = ściana.AddComponent<SphereCollider>();
        strefa.isTrigger = true;
        ściana.AddComponent<ŚcianaWgóręOrazWdół>();
        var bohater = Obiekt("Bohater", 5, 0, 0);
        bohater.AddComponent<CharacterController>();
        Graj(1 / 60f);
        Assert.False(animator.GetBool("DoGóry"));
        // The hero at x 5 is outside the wall's trigger sphere of radius 0.5. Moved to x 0.5 by
        // setting its position rather than by Move, it is still noticed inside.
        bohater.transform.position = new Vector3(0.5f, 0, 0);
        Graj(1 / 60f);
        Assert.True(animator.GetBool("DoGóry"));
        bohater.transform.position = new Vector3(5, 0, 0);
        Graj(1 / 60f);
        Assert.False(animator.GetBool("DoGóry"));
    }

    [Fact]
    public void BudowniczyGranicDodajeGraniceIPilnujeJejListyWEdytorze()
    {
        var budowniczy = Obiekt("Granice", 1, 2, 3).AddComponent<BoundaryBuilder>();
        budowniczy.transform.rotation = Quaternion.Euler(0, 45, 0);
        var granica = budowniczy.AddBoundary();
        Assert.Equal("New Boundary", granica.name);
        Assert.Same(budowniczy.transform, granica.transform.parent);
        // The boundary is a child named "New Boundary" at the builder's position and facing, with
        // the colours checked below. Outside the editor, a frame leaves the builder's list empty.
        Blisko(new Vector3(1, 2, 3), granica.transform.position);
        Blisko(budowniczy.transform.forward, granica.transform.forward);
        var pierwsza = granica.GetComponent<Boundary>();
        Assert.Equal(new Color(0f, 1f, .5f, .6f), pierwsza.boundaryColour);
        Assert.Equal(new Color(1f, 0f, 0f, .6f), pierwsza.nodeColour);
        Graj(1 / 60f);
        Assert.Empty(budowniczy.boundaries);

        Application.isEditor = true;
        var druga = budowniczy.AddBoundary();
        // With isEditor on, three frames move the builder to the origin and list both boundaries
        // in order of creation. Destroying the second one removes it from the list within two
        // frames.
        Graj(3 / 60f);
        Assert.Equal(Vector3.zero, budowniczy.transform.position);
        Assert.Equal(new[] { pierwsza, druga.GetComponent<Boundary>() }, budowniczy.boundaries);
        Object.Destroy(druga);
        Graj(2 / 60f);
        Assert.Equal(new[] { pierwsza }, budowniczy.boundaries);
    }
}
