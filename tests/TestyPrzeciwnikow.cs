/*
 * Tests for the enemy scripts and the spawners. Chodzący builds an enemy tagged przeciwnik with a
 * nav agent, an animator, an audio source and a sphere of radius 1. Punkty adds three patrol
 * points. Strzelec adds the shooter's muzzle and prefabs, and Przeciwnik makes the close-range
 * enemy's sphere a trigger. Patroluje plays thirty seconds and checks speed, animation and
 * destination every frame. The agent walks straight over the floor, and a player bullet is only a
 * tagged sphere with a rigidbody, so a hit is staged by placing one beside the enemy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class TestyPrzeciwnikow : Scena
{
    /// <summary>
    /// Every destination Patroluje records must equal one of these positions exactly.
    /// </summary>
    static GameObject[] Punkty() => new[]
    {
        Obiekt("Punkt 1", 10, 0, 0, "PunktPatrolu"),
        Obiekt("Punkt 2", -10, 0, 0, "PunktPatrolu"),
        Obiekt("Punkt 3", 0, 0, 12, "PunktPatrolu"),
    };

    static T Chodzący<T>(out NavMeshAgent agent, out Animator animator) where T : MonoBehaviour, new()
    {
        // The script is added last, after the agent, animator, audio source and collider it is
        // meant to work with.
        var obiekt = Obiekt(typeof(T).Name, tag: "przeciwnik");
        agent = obiekt.AddComponent<NavMeshAgent>();
        animator = obiekt.AddComponent<Animator>();
        obiekt.AddComponent<AudioSource>();
        obiekt.AddComponent<SphereCollider>().radius = 1;
        return obiekt.AddComponent<T>();
    }

    // Dochodzi do kolejnych punktów, nigdy dwa razy z rzędu do tego samego, w tempie 2-10 i z animacją
    // chodu albo biegu według tempa.
    static void Patroluje(NavMeshAgent agent, Animator animator, GameObject[] punkty)
    {
        var dojścia = new List<Vector3>();
        for (int i = 0; i < 60 * 30; i++)
        {
            Graj(1 / 60f);
            Assert.InRange(agent.speed, 2, 10);
            // The speed stays within 2 to 10. The walk flag is set at 6 or less and the run flag
            // above 6, so exactly one of them holds.
            Assert.Equal(agent.speed <= 6, animator.GetBool("idzie"));
            Assert.Equal(agent.speed > 6, animator.GetBool("biegnie"));
            // The destination is recorded on every frame the agent is within 1.5 of it, and the
            // loop below forbids two equal entries in a row. The script must therefore pick a new
            // point on the very frame the agent gets that close. A destination must also be set
            // from the first frame: without a path remainingDistance is 0, and the unset
            // destination (0, 0, 0) is not a patrol point.
            if (agent.remainingDistance < 1.5f) dojścia.Add(agent.destination);
        }
        // More than five arrivals in 30 s.
        Assert.True(dojścia.Count > 5);
        Assert.All(dojścia, cel => Assert.Contains(punkty, p => p.transform.position == cel));
        for (int i = 1; i < dojścia.Count; i++) Assert.NotEqual(dojścia[i - 1], dojścia[i]);
    }

    [Fact]
    public void PatrolNPCChodziMiędzyLosowymiPunktami()
    {
        var punkty = Punkty();
        Chodzący<PatrolNPC>(out var agent, out var animator);
        Patroluje(agent, animator, punkty);
    }

    static patrolPoTrasie Strzelec(out NavMeshAgent agent, out Animator animator)
    {
        var strzelec = Chodzący<patrolPoTrasie>(out agent, out animator);
        // The muzzle is 1.5 ahead at height 1, beyond the shooter's sphere of radius 1. Bullets
        // are tagged Finish and get a rigidbody so their velocity can be read, and flashes are
        // tagged Respawn.
        var wylot = Obiekt("Wylot", 0, 1, 1.5f);
        wylot.transform.parent = strzelec.transform;
        strzelec.pozycjaWylotuPocisku = wylot.transform;
        strzelec.pozycjaBłysku = wylot.transform;
        strzelec.błysk = Prefab("Respawn");
        strzelec.prafabPocisku = Prefab("Finish");
        strzelec.prafabPocisku.AddComponent<Rigidbody>();
        return strzelec;
    }

    [Fact]
    public void PatrolPoTrasieStrzelaDoWidocznegoBohateraIIdzieDalej()
    {
        var punkty = Punkty();
        // The body starts 200 away along z, so the patrol runs as though no hero were present.
        var korpus = Obiekt("Korpus", 0, 1, 200, "korpusBohatera");
        var strzelec = Strzelec(out var agent, out var animator);
        Patroluje(agent, animator, punkty);

        // Placed 10 ahead and 1 up, the body makes the shooter stop within 1.2 s, attack and turn
        // to within 1° of it. It fires two bullets with two flashes, and the second bullet's
        // velocity points from the muzzle to the body.
        korpus.transform.position = strzelec.transform.position + strzelec.transform.forward * 10 + Vector3.up;
        Graj(1.2f);
        Assert.True(agent.isStopped);
        Assert.True(animator.GetBool("atakuje"));
        Assert.True(Vector3.Angle(strzelec.transform.forward, korpus.transform.position - strzelec.transform.position) < 1);
        var pociski = GameObject.FindGameObjectsWithTag("Finish");
        Assert.Equal(2, pociski.Length);
        Assert.Equal(2, Ile("Respawn"));
        Blisko((korpus.transform.position - strzelec.pozycjaWylotuPocisku.position).normalized, pociski[1].GetComponent<Rigidbody>().velocity.normalized);

        // W zasięgu, ale poza stożkiem widzenia: nie widzi go, więc idzie dalej i nie strzela.
        korpus.transform.position = strzelec.transform.position + strzelec.transform.TransformDirection(Vector3.right * 10) + Vector3.up;
        Graj(1.2f);
        Assert.False(agent.isStopped);
        Assert.False(animator.GetBool("atakuje"));
        // The two earlier bullets remain, and no third one appears.
        Assert.Equal(2, Ile("Finish"));

        korpus.transform.position = new Vector3(0, 1, 200);
        Vector3 stała = strzelec.transform.position;
        // With the body far away again, the shooter walks on, which shows as a change of position
        // over 1.2 s.
        Graj(1.2f);
        Assert.False(agent.isStopped);
        Assert.False(animator.GetBool("atakuje"));
        Assert.NotEqual(stała, strzelec.transform.position);
        Assert.Equal(2, Ile("Finish"));
    }

    [Fact]
    public void TrafionyStrzelecDajeJedenPunktIGiniePo4Sekundach()
    {
        var kontroler = Kontroler();
        Punkty();
        Obiekt("Korpus", 0, 1, 200, "korpusBohatera");
        var strzelec = Strzelec(out var agent, out var animator);
        // The controller holds the score text. Bullets at z 1 and -1 both touch the radius-1
        // shooter in the same frame and score one point only.
        Pocisk(0, 1);
        Pocisk(0, -1);
        Graj(1 / 60f);
        Assert.Equal("1", kontroler.tekstZPunktacją.text);
        Assert.True(animator.GetBool("zabity"));
        Assert.Equal(0, agent.speed);
        Graj(3.9f);
        Assert.False(strzelec == null);
        Graj(0.2f);
        // Killed, the shooter gets speed 0. It still exists 3.9 s after the hit frame and is gone
        // by 4.1 s.
        Assert.True(strzelec == null);
    }

    static Przeciwnik Przeciwnik(out NavMeshAgent agent, out Animator animator)
    {
        var przeciwnik = Chodzący<Przeciwnik>(out agent, out animator);
        // The enemy's sphere is made a trigger, and player bullets still hit it in the tests
        // below.
        przeciwnik.GetComponent<SphereCollider>().isTrigger = true;
        przeciwnik.animatorPostaci = animator;
        return przeciwnik;
    }

    [Fact]
    public void PrzeciwnikGoniBohateraIAtakujeZBliska()
    {
        var kontroler = Kontroler();
        var bohater = Obiekt("Bohater", 0, 0, 10, "bohater");
        var przeciwnik = Przeciwnik(out var agent, out var animator);
        Graj(0.4f);
        // The hero is 10 away, yet remainingDistance is 0 for the first 0.4 s, so no path is set
        // yet. By 0.6 s the destination is the hero's position, so chasing starts in between.
        Assert.Equal(0, agent.remainingDistance);
        Graj(0.2f);
        Assert.Equal(bohater.transform.position, agent.destination);
        bohater.transform.position = new Vector3(0, 0, 5);
        Graj(0.5f);
        // After the hero moves to z 5, the destination follows within half a second. There is no
        // attack yet, but within two more seconds the enemy stops, attacks and brings HP below
        // 100.
        Assert.Equal(bohater.transform.position, agent.destination);
        Assert.False(animator.GetBool("atakuje"));
        Graj(2);
        Assert.True(animator.GetBool("atakuje"));
        Assert.True(agent.isStopped);
        Assert.True(int.Parse(kontroler.tekstZHPBohatera.text) < 100);

        // Sekunda w zasięgu zabiera tyle samo HP przy 60 i przy 30 klatkach na sekundę.
        int hp = int.Parse(kontroler.tekstZHPBohatera.text);
        Graj(1);
        int przy60 = hp - int.Parse(kontroler.tekstZHPBohatera.text);
        Assert.True(przy60 > 0);
        for (int i = 0; i < 30; i++) Host.Frame(1 / 30f);
        // Worked through: HP is hp before the second at 60 fps and hp - przy60 after it. The loss
        // over thirty 1/30 s frames is therefore hp - przy60 - current HP, and it must equal
        // przy60, so the damage scales with deltaTime. Host.Frame is called directly because Graj
        // always steps 1/60 s.
        Assert.Equal(przy60, hp - przy60 - int.Parse(kontroler.tekstZHPBohatera.text));

        // Umierający przeciwnik już nie atakuje.
        Pocisk(0, przeciwnik.transform.position.z);
        Graj(1 / 60f);
        hp = int.Parse(kontroler.tekstZHPBohatera.text);
        Graj(0.9f);
        Assert.Equal(hp, int.Parse(kontroler.tekstZHPBohatera.text));
    }

    [Fact]
    public void PociskZabijaPrzeciwnikaZaJedenPunkt()
    {
        var kontroler = Kontroler();
        Obiekt("Bohater", 0, 0, 50, "bohater");
        var przeciwnik = Przeciwnik(out _, out var animator);
        Graj(0.6f);
        // After 0.6 s of chasing the hero 50 away, bullets at z 1 and 0 both hit. The result is
        // one point, both bullets destroyed, the sound played and zabity set.
        var pocisk1 = Pocisk(0, 1);
        var pocisk2 = Pocisk(0, 0);
        Graj(1 / 60f);
        Assert.Equal("1", kontroler.tekstZPunktacją.text);
        Assert.True(pocisk1 == null && pocisk2 == null);
        Assert.True(przeciwnik.GetComponent<AudioSource>().isPlaying);
        Assert.True(animator.GetBool("zabity"));
        Vector3 miejsce = przeciwnik.transform.position;
        // The enemy stays in place and exists through 0.9 s, then is gone 0.2 s later, about a
        // second after the hit.
        Graj(0.9f);
        Assert.Equal(miejsce, przeciwnik.transform.position);
        Assert.False(przeciwnik == null);
        Graj(0.2f);
        Assert.True(przeciwnik == null);
    }

    [Fact]
    public void SpawnerNPCTworzyLosowePrefabyDoLimitu()
    {
        var spawner = Obiekt("Spawner", 3, 0, 4).AddComponent<SpawnerNPC>();
        spawner.prefabyPrzeciwnika = new[] { Prefab("Respawn"), Prefab("Finish") };
        spawner.iluMaksymalnie = 8;
        // A second spawner with an empty prefab array runs alongside and must not affect the
        // counts.
        Obiekt("Pusty spawner").AddComponent<SpawnerNPC>().prefabyPrzeciwnika = new GameObject[0];
        // Nothing spawns in the first 1.9 s. Sixty more seconds reach exactly the limit of 8, with
        // both prefabs chosen at least once and every Respawn object at the spawner's (3, 0, 4).
        Graj(1.9f);
        Assert.Equal(0, Ile("Respawn") + Ile("Finish"));
        Graj(60);
        Assert.Equal(8, Ile("Respawn") + Ile("Finish"));
        Assert.True(Ile("Respawn") > 0 && Ile("Finish") > 0);
        Assert.All(GameObject.FindGameObjectsWithTag("Respawn"), g => Assert.Equal(new Vector3(3, 0, 4), g.transform.position));
    }

    [Fact]
    public void SpawnerPrzeciwnikówMaDwaNiezależneZegaryLimityIMiejsca()
    {
        var spawner = Obiekt("Spawner").AddComponent<SpawnerPrzeciwnikow>();
        spawner.prefabPrzeciwnika1 = Prefab("Respawn");
        spawner.pozycjaSpawnu1 = Obiekt("Miejsce 1", 5, 0, 0).transform;
        // Equal minimum and maximum fix the intervals at 0.5 s for type 1 and 1 s for type 2. In
        // 1.2 s that gives type 1 at 0.5 s and 1.0 s, two objects, and type 2 at 1.0 s, one
        // object. Ten more seconds stop at the limits 2 and 3, each type at its own spawn point.
        spawner.minimalnyCzasSpawnu1 = spawner.maksymalnyCzasSpawnu1 = 0.5f;
        spawner.iluMaksymalnie1 = 2;
        spawner.prefabPrzeciwnika2 = Prefab("Finish");
        spawner.pozycjaSpawnu2 = Obiekt("Miejsce 2", -5, 0, 0).transform;
        spawner.minimalnyCzasSpawnu2 = spawner.maksymalnyCzasSpawnu2 = 1f;
        spawner.iluMaksymalnie2 = 3;
        Graj(1.2f);
        Assert.Equal(2, Ile("Respawn"));
        Assert.Equal(1, Ile("Finish"));
        Graj(10);
        Assert.Equal(2, Ile("Respawn"));
        Assert.Equal(3, Ile("Finish"));
        Assert.All(GameObject.FindGameObjectsWithTag("Respawn"), g => Assert.Equal(new Vector3(5, 0, 0), g.transform.position));
        Assert.All(GameObject.FindGameObjectsWithTag("Finish"), g => Assert.Equal(new Vector3(-5, 0, 0), g.transform.position));
    }
}
