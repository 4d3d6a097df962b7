using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Silnik (stand-in) jest jeden na proces, więc testy idą po kolei.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Każdy test buduje obiekty tak jak scena Unity, na pustym silniku, i gra klatkami po 1/60 s.
/// </summary>
public abstract class Scena
{
    protected Scena() => Host.Reset();

    protected static GameObject Obiekt(string nazwa, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var obiekt = new GameObject(nazwa) { tag = tag };
        obiekt.transform.position = new Vector3(x, y, z);
        return obiekt;
    }

    // Prefab efektu albo przeciwnika, rozpoznawany w scenie po tagu.
    protected static GameObject Prefab(string tag) => Host.Prefab(Obiekt(tag, tag: tag));

    protected static int Ile(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    protected static void Graj(float sekundy, params string[] klawisze)
    {
        Host.Hold(klawisze);
        for (int i = 0; i < System.Math.Round(sekundy * 60); i++) Host.Frame(1 / 60f);
        Host.Release(klawisze);
    }

    protected static void Blisko(Vector3 oczekiwana, Vector3 faktyczna) => Assert.InRange(Vector3.Distance(oczekiwana, faktyczna), 0, 0.01f);

    protected static KontrolerGry Kontroler()
    {
        var kontroler = Obiekt("Kontroler", tag: "kontroler").AddComponent<KontrolerGry>();
        kontroler.tekstZPunktacją = Obiekt("Punkty").AddComponent<Text>();
        kontroler.tekstZHPBohatera = Obiekt("HP").AddComponent<Text>();
        kontroler.płótno = Obiekt("Płótno").AddComponent<Canvas>();
        kontroler.kamera = Obiekt("Kamera pauzy").AddComponent<Camera>();
        return kontroler;
    }

    // Pocisk gracza bez skryptu: tylko tag, ciało i kolizja.
    protected static GameObject Pocisk(float x, float z)
    {
        var pocisk = Obiekt("Pocisk", x, 0, z, "pocisk");
        pocisk.AddComponent<Rigidbody>();
        pocisk.AddComponent<SphereCollider>().radius = 0.2f;
        return pocisk;
    }
}
