/*
 * One long test of the hospital scene. It builds a patient prefab asset, a manage with two perso
 * entries using it, an easy with an end point and an order panel, a following camera, two Respawn
 * points, a Bonus1 care point and a random walker. Time then runs in fixed steps, and after each
 * step the test checks spawning, camera following, the care order, switching the camera, pay per
 * patient and the ES2 save of money.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HospitalTests : Play
{
    /// <summary>
    /// Sets both the name and the tag, since the scene finds Respawn, Bonus1 and objend points by
    /// tag.
    /// </summary>
    static GameObject Point(string tag, Vector3 at)
    {
        var go = new GameObject(tag) { tag = tag };
        go.transform.position = at;
        return go;
    }

    [Fact]
    public void Patients_arrive_the_camera_follows_one_an_order_sends_it_to_care_and_each_pays_every_tick()
    {
        GameObject prefab;
        using (Host.Assets())
        {
            prefab = new GameObject("patient") { tag = "Player" };
            prefab.AddComponent<Animator>();
            prefab.AddComponent<Patient>();
            new GameObject("body").transform.SetParent(prefab.transform);
        }
        manage m = null;
        Hospital hospital = null;
        follow cam = null;
        GameObject care = null;
        UnityEngine.AI.NavMeshAgent walker = null;
        // Seeded so that gm's drift (every 3 to 6 s) falls outside the second around each pay tick and the save.
        Random.InitState(1);
        Host.Build(() =>
        {
            m = new GameObject("manage").AddComponent<manage>();
            // Two entries are expected to spawn two patients, with iam 0 and 1.
            m.perso = new List<manage.Stuff> { new manage.Stuff { iam = prefab }, new manage.Stuff { iam = prefab } };
            var e = new GameObject("easy").AddComponent<easy>();
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            e.objend = Point("objend", new Vector3(50, 0, 0));
            e.boss = new GameObject("order panel");
            cam = new GameObject("camera").AddComponent<follow>();
            cam.gameObject.AddComponent<Camera>();
            cam.tag = "MainCamera";
            Point("Respawn", Vector3.zero);
            Point("Respawn", new Vector3(5, 0, 0));
            care = Point("Bonus1", new Vector3(0, 0, 8));
            walker = new GameObject("walker").AddComponent<UnityEngine.AI.NavMeshAgent>();
            walker.transform.position = new Vector3(2.5f, 0, 3);
            walker.gameObject.AddComponent<NavRandomMove>();
            hospital = new GameObject("Hospital").AddComponent<Hospital>();
            hospital.menu = new GameObject("menu");
        });

        // After 2 s the camera follows one patient, and inperso holds that patient's iam.
        Host.Seconds(2);
        var patients = Object.FindObjectsOfType<Patient>();
        Assert.Equal(2, patients.Length);
        Assert.Equal(new[] { 0, 1 }, patients.Select(p => p.iam).OrderBy(i => i));
        var followed = cam.target.GetComponent<Patient>();
        Assert.Contains(followed, patients);
        Assert.Equal(followed.iam, m.inperso);
        // easy.me.car is expected to be placed at objend, with no Patient on it and its first
        // child on layer 5.
        Assert.Null(easy.me.car.GetComponent<Patient>());
        Assert.Equal(5, easy.me.car.transform.GetChild(0).gameObject.layer);
        Assert.Equal(new Vector3(50, 0, 0), easy.me.car.transform.position);
        // The walker starts between the points and is expected to end up exactly on one of the two
        // Respawn positions.
        Assert.Contains(walker.transform.position, new[] { Vector3.zero, new Vector3(5, 0, 0) });

        // bonus(1) sends the followed patient to the care point. After 4 s it is expected there,
        // with the camera within 0.5 of care plus its offset and the order panel hidden.
        hospital.bonus(1);
        Host.Seconds(4);
        Assert.Equal(care.transform.position, followed.transform.position);
        Assert.True(Vector3.Distance(cam.transform.position, care.transform.position + cam.offset) < 0.5f);
        Assert.False(easy.me.boss.activeSelf);

        Host.Seconds(5);
        var other = patients.Single(p => p != followed);
        Assert.True(other.nav.hasPath);
        Assert.Equal(care.transform.position, followed.nav.destination);
        Assert.Equal(care.transform.position, followed.transform.position);

        // next_cam moves the camera and inperso to the other patient.
        hospital.next_cam();
        Assert.Equal(other.gameObject, cam.target);
        Assert.Equal(other.iam, m.inperso);
        hospital.show_menu();
        Assert.True(hospital.menu.activeSelf);

        // The pay ticks fall at about 11.5 s and 21.5 s, the save at 61.5 s.
        for (int tick = 0; tick < 2; tick++)
        {
            // Each tick pays one per patient: before + 2.
            int before = m.money;
            Host.Seconds(1);
            Assert.Equal(before + patients.Length, m.money);
            Host.Seconds(9);
        }
        // Time is 11 s when the loop starts. Each 1 s window holds a tick, and each 9 s wait
        // reaches the next window, so the loop ends at 31 s. 31 more seconds reach 62 s, past the
        // save.
        Host.Seconds(31);
        Assert.Equal(m.money, ES2.Load<int>("money"));
        Assert.Empty(Host.Errors);
    }
}
