// Przykład: gospodarz gry w miejscu Unity. Buduje sceny z prawdziwych klas gry, gra klatkami
// 60 razy na sekundę według wejścia i po każdej jego linii wypisuje stan gry.
// Linia wejścia: "kliknij <obsługa przycisku>" albo "<sekundy>; <klawisze Unity po przecinku>; <ruch myszy x y>".
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

MonoBehaviour[] przyciski = { };
SceneManager.sceneLoaded += (scena, _) => przyciski = scena.name switch
{
    "Startowa" => new[] { new GameObject("Menu").AddComponent<MenuStartowe>() },
    "Scena1" => ZbudujScenę1(),
    _ => new MonoBehaviour[0],
};
SceneManager.LoadScene("Startowa");
Wypisz("start");

for (string linia; !Host.QuitRequested && (linia = Console.ReadLine()?.Trim()) != null;)
{
    if (linia == "" || linia.StartsWith('#')) continue;
    if (linia.StartsWith("kliknij "))
    {
        // Jak przycisk Unity: wywołuje publiczną obsługę na skrypcie sceny.
        var obsługa = linia["kliknij ".Length..];
        var skrypt = przyciski.FirstOrDefault(p => p != null && p.GetType().GetMethod(obsługa) != null);
        if (skrypt == null) throw new ArgumentException($"W scenie {SceneManager.GetActiveScene().name} nie ma przycisku {obsługa}");
        skrypt.GetType().GetMethod(obsługa).Invoke(skrypt, null);
    }
    else
    {
        var części = (linia + ";;").Split(';');
        var klawisze = części[1].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        var mysz = (części[2] + " 0 0").Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Liczba).ToArray();
        Host.Mouse(new Vector3(Screen.width / 2, Screen.height / 2, 0), mysz[0], mysz[1]);
        Host.Hold(klawisze);
        for (int i = 0; i < Math.Round(Liczba(części[0]) * 60) && !Host.QuitRequested; i++) Host.Frame(1 / 60f);
        Host.Release(klawisze);
    }
    Wypisz(linia);
}

static float Liczba(string tekst) => float.Parse(tekst, CultureInfo.InvariantCulture);

static void Wypisz(string linia)
{
    var kontroler = GameObject.FindGameObjectWithTag("kontroler")?.GetComponent<KontrolerGry>();
    var bohater = GameObject.FindGameObjectWithTag("bohater");
    Console.WriteLine($"{linia,-24} | scena {SceneManager.GetActiveScene().name}, punkty {kontroler?.tekstZPunktacją.text ?? "-"}, " +
        $"HP {kontroler?.tekstZHPBohatera.text ?? "-"}, bohater {bohater?.transform.position.ToString() ?? "-"}, " +
        $"przeciwników {GameObject.FindGameObjectsWithTag("przeciwnik").Length}");
}

static GameObject Obiekt(string nazwa, float x, float y, float z, GameObject rodzic = null, string tag = "Untagged")
{
    var obiekt = new GameObject(nazwa) { tag = tag };
    obiekt.transform.position = new Vector3(x, y, z);
    if (rodzic != null) obiekt.transform.parent = rodzic.transform;
    return obiekt;
}

// Scena gry; zwraca skrypty z przyciskami menu pauzy.
static MonoBehaviour[] ZbudujScenę1()
{
    var klip = new AudioClip { name = "strzał" };
    GameObject Efekt(string nazwa)
    {
        var efekt = Obiekt(nazwa, 0, 0, 0);
        efekt.AddComponent<ZabijMniePoCzasieWERSJA_OSTATECZNA>();
        return Host.Prefab(efekt);
    }
    GameObject błysk = Efekt("Błysk"), wybuch = Efekt("Wybuch"), dymek = Efekt("Dymek trafienia"), krew = Efekt("Dymek krwi");
    GameObject Pocisk(string nazwa, string tag)
    {
        var pocisk = Obiekt(nazwa, 0, 0, 0, tag: tag);
        pocisk.AddComponent<Rigidbody>();
        pocisk.AddComponent<SphereCollider>().radius = 0.2f;
        pocisk.AddComponent<TrailRenderer>();
        pocisk.AddComponent<AudioSource>().clip = klip;
        return Host.Prefab(pocisk);
    }
    var pociskGracza = Pocisk("Pocisk", "pocisk");
    var gracza = pociskGracza.AddComponent<PociskWERSJA_OSTATECZNA>();
    (gracza.wybuch, gracza.dymekTrafienia, gracza.komponentTransformDymkuTrafienia, gracza.dymekKrwi, gracza.komponentTransformDymkuKrwi) = (wybuch, dymek, dymek.transform, krew, krew.transform);
    var pociskWroga = Pocisk("Pocisk przeciwnika", "Untagged");
    var wroga = pociskWroga.AddComponent<PociskPrzeciwnika>();
    (wroga.wybuch, wroga.dymekTrafienia, wroga.komponentTransformDymkuTrafienia, wroga.dymekKrwi, wroga.komponentTransformDymkuKrwi) = (wybuch, dymek, dymek.transform, krew, krew.transform);

    var bohater = Obiekt("Bohater", 0, 0, 0, tag: "bohater");
    bohater.AddComponent<CharacterController>();
    bohater.AddComponent<Bohater>().animatorPostaci = bohater.AddComponent<Animator>();
    Obiekt("Korpus", 0, 1, 0, bohater, "korpusBohatera");
    var punktKamery = Obiekt("Punkt kamery", 0, 3, -6, bohater);
    var karabin = Obiekt("Karabin", 0.3f, 0.5f, 0.5f, bohater);
    karabin.AddComponent<AudioSource>().clip = klip;
    var broń = karabin.AddComponent<KarabinWERSJA_OSTATECZNA>();
    broń.prafabPocisku = pociskGracza;
    broń.błysk = błysk;
    broń.pozycjaWylotuPocisku = broń.pozycjaBłysku = Obiekt("Wylot", 0.3f, 0.5f, 1.5f, karabin).transform;

    var kamera = Obiekt("Kamera główna", 0, 3, -6, tag: "MainCamera");
    kamera.AddComponent<Camera>();
    var śledzenie = kamera.AddComponent<Kamera>();
    śledzenie.sledzonyObiekt = punktKamery;
    śledzenie.szybkoscRuchu = 6;

    var kontroler = Obiekt("Kontroler gry", 0, 0, 0, tag: "kontroler").AddComponent<KontrolerGry>();
    kontroler.tekstZPunktacją = Obiekt("Punkty", 0, 0, 0).AddComponent<Text>();
    kontroler.tekstZHPBohatera = Obiekt("HP", 0, 0, 0).AddComponent<Text>();
    kontroler.płótno = Obiekt("Menu pauzy", 0, 0, 0).AddComponent<Canvas>();
    kontroler.kamera = Obiekt("Kamera pauzy", 0, 0, 0).AddComponent<Camera>();
    kontroler.ilePunktówTrzebaZdobyć = 3;

    foreach (var (x, z) in new[] { (-12, 10), (12, 10), (-12, 30), (12, 30) }) Obiekt("Punkt patrolu", x, 0, z, tag: "PunktPatrolu");

    GameObject Wróg(string nazwa)
    {
        var wróg = Obiekt(nazwa, 0, 0, 0, tag: "przeciwnik");
        wróg.AddComponent<NavMeshAgent>().speed = 2;
        wróg.AddComponent<AudioSource>().clip = klip;
        wróg.AddComponent<SphereCollider>().radius = 1;
        return wróg;
    }
    var goniący = Wróg("Przeciwnik");
    goniący.GetComponent<SphereCollider>().isTrigger = true;
    goniący.AddComponent<Przeciwnik>().animatorPostaci = goniący.AddComponent<Animator>();
    var strzelec = Wróg("Strzelec");
    strzelec.AddComponent<Animator>();
    var patrol = strzelec.AddComponent<patrolPoTrasie>();
    patrol.prafabPocisku = pociskWroga;
    patrol.błysk = błysk;
    patrol.pozycjaWylotuPocisku = patrol.pozycjaBłysku = Obiekt("Wylot", 0, 0.5f, 1.5f, strzelec).transform;

    var spawner = Obiekt("Spawner", 0, 0, 0).AddComponent<SpawnerPrzeciwnikow>();
    spawner.prefabPrzeciwnika1 = Host.Prefab(goniący);
    spawner.pozycjaSpawnu1 = Obiekt("Spawn goniących", 0, 0, 20).transform;
    spawner.iluMaksymalnie1 = 3;
    spawner.prefabPrzeciwnika2 = Host.Prefab(strzelec);
    spawner.pozycjaSpawnu2 = Obiekt("Spawn strzelców", 10, 0, 25).transform;
    spawner.iluMaksymalnie2 = 2;
    return new MonoBehaviour[] { kontroler };
}
