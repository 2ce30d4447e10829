/*
 * Exercises many small level components by adding them to bare objects inside one Host.Build, then
 * stepping time and asserting each effect. Level builds the shared pieces first: a Sonman and an
 * easy from HudTests, plus a manage with a one-slot lvl array. It also gives easy a plain player
 * object, which the tests move to trigger reactions. On adds a component and configures it before
 * it wakes, and Child makes a parented object at a local position. Each test checks Host.Errors
 * last, so a component that logs an error fails it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneBehavioursTests : Play
{
    manage m;
    easy e;

    void Level()
    {
        HudTests.NewSonman();
        m = Make<manage>("manage", x => x.lvl = new int[1]);
        e = HudTests.NewEasy();
        e.player = new GameObject("player");
    }

    static T On<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        if (set != null) set(c);
        return c;
    }

    static GameObject Child(string name, GameObject parent, Vector3 at = default(Vector3))
    {
        var go = new GameObject(name);
        // SetParent keeps the world position, but localPosition is set right after, so at is
        // relative to the parent.
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = at;
        return go;
    }

    [Fact]
    public void Level_objects_drain_and_regen_mana_pay_fall_back_vanish_take_the_smoke_and_hide_at_the_end()
    {
        Level();
        Perso hero = null;
        SpecialWeapon gun = null;
        GameObject coin = null, lion = null, rock = null, truck = null, help = null;
        Host.Build(() =>
        {
            // The hero starts at 50 mana with its Perso disabled, so its own update does not run
            // and the test flips secondary by hand.
            hero = On<Perso>(new GameObject("hero"), p => { p.stat.mana = 50; p.enabled = false; });
            // SpecialWeapon sits on a child of the hero. Its fx child must be active while
            // secondary is held and inactive after release.
            gun = On<SpecialWeapon>(Child("gun", hero.gameObject), w => w.fx = Child("fx", w.gameObject));
            On<AudioSource>(gun.gameObject);
            coin = On<ForceRandom>(new GameObject("coin"), f => f.speed = 3).gameObject;
            On<Rigidbody>(coin);
            lion = On<ondistance>(new GameObject("lion")).gameObject;
            // GroundSecure's Vv of (0, 5, 0) is where the rock must be put back after it is moved
            // to y = -60.
            rock = On<GroundSecure>(new GameObject("rock"), g => g.Vv = new Vector3(0, 5, 0)).gameObject;
            // With cout set to 2, the truck moves three units over two frames, after which its
            // Smoke child must have emitted at least four particles.
            truck = On<ParticuleMagnitude>(new GameObject("truck"), p => p.cout = 2).gameObject;
            On<ParticleSystemRenderer>(Child("Smoke", truck));
            // help reacts to the game end and must be inactive one frame after easy.Finish.
            help = On<Help_Active>(new GameObject("help"), h => h.doo = Help_Active.Do.GameEnd).gameObject;
        });

        // Three half-second phases follow: idle raises mana above 50, and holding secondary lowers
        // it, raises HautFait.build and shows fx. Releasing secondary raises mana again and hides
        // fx.
        Host.Seconds(0.5f);
        float regen = hero.stat.mana;
        Assert.True(regen > 50);
        hero.secondary = true;
        Host.Seconds(0.5f);
        Assert.True(hero.stat.mana < regen);
        Assert.True(m.HautFait.build > 0);
        Assert.True(gun.fx.activeSelf);
        float used = hero.stat.mana;
        hero.secondary = false;
        Host.Seconds(0.5f);
        Assert.True(hero.stat.mana > used);
        Assert.False(gun.fx.activeSelf);

        Assert.Equal(1, m.money);
        Assert.True(lion != null);
        // Moving the player 26 units from the lion at the origin makes ondistance remove the lion
        // on the next frame.
        e.player.transform.position = new Vector3(26, 0, 0);
        rock.transform.position = new Vector3(0, -60, 0);
        Host.Frames(1);
        Assert.True(lion == null);
        Assert.Equal(new Vector3(0, 5, 0), rock.transform.position);

        // Assert.Same checks by reference that the Smoke child uses the very material of the Smoke
        // resource, not a copy.
        var smoke = Resources.Load<GameObject>("Smoke").GetComponent<ParticleSystemRenderer>().material;
        Assert.Same(smoke, truck.transform.Find("Smoke").GetComponent<ParticleSystemRenderer>().material);
        truck.transform.position += new Vector3(0, 0, 3);
        Host.Frames(2);
        Assert.True(truck.GetComponentInChildren<ParticleSystem>().emitCount >= 4);

        e.Finish();
        Host.Frames(1);
        Assert.False(help.activeSelf);
        // Fourteen more seconds pass before the coin is expected to be destroyed.
        Host.Seconds(14);
        Assert.True(coin == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Scene_effects_step_the_idle_mask_the_spray_come_back_and_tint_by_distance()
    {
        Level();
        Animator idle = null;
        ParticleSystem spray = null;
        GameObject flash = null;
        Host.Build(() =>
        {
            On<Camera>(new GameObject("cam") { tag = "MainCamera" }).transform.position = new Vector3(0, 0, 80);
            idle = On<Animator>(new GameObject("idle"));
            // At speed 0.5, two seconds later the Animator's normalizedTime must be past 10.
            On<ForcePlayAnimation>(idle.gameObject, f => f.speed = 0.5f);
            spray = On<ParticleSystem>(new GameObject("spray"));
            // The mask 1 << 8 selects layer 8 alone and must be copied into the particle system's
            // collidesWith.
            On<Parcticule_Collision>(spray.gameObject, p => p.layerMask = 1 << 8);
            flash = On<Reactive>(new GameObject("flash")).gameObject;
            // The ambiance component is only required to run two seconds without logging errors;
            // no colour is asserted.
            On<ambiance>(new GameObject("ambiance"), a =>
            {
                a.Active_Update = a.change_ambiance = true;
                a.colambiance = new[] { Color.red, Color.blue };
                a.collight = new Color[0];
                a.TextureMat = new System.Collections.Generic.List<Texture2D> { new Texture2D() };
            });
        });
        Host.Seconds(2);
        Assert.True(idle.GetCurrentAnimatorStateInfo(0).normalizedTime > 10);
        Assert.Equal(1 << 8, (int)spray.collision.collidesWith);
        Assert.True(flash.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void The_special_weapon_regens_after_use_at_its_first_rate()
    {
        Level();
        Perso hero = null;
        Host.Build(() =>
        {
            hero = On<Perso>(new GameObject("hero"), p => { p.stat.mana = 50; p.enabled = false; });
            On<AudioSource>(On<SpecialWeapon>(Child("gun", hero.gameObject), w => w.fx = Child("fx", w.gameObject)).gameObject);
        });
        // After half a second of use and one frame to stop, one second must add 9 to 11 mana,
        // about ten per second.
        hero.secondary = true;
        Host.Seconds(0.5f);
        hero.secondary = false;
        Host.Frames(1);
        float used = hero.stat.mana;
        Host.Seconds(1);
        Assert.InRange(hero.stat.mana - used, 9, 11);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Level_helpers_upgrade_snap_follow_mirror_tint_scroll_circle_face_reach_and_launch()
    {
        Level();
        // Ten money pays the building upgrade, and the check expects 9 to remain.
        m.money = 10;
        GameObject building = null, pin = null, post = null, link = null;
        Transform mover = null, marker = null, sign = null;
        SpriteRenderer ring = null;
        MeshRenderer wheel = null;
        Animator body = null;
        OuiSelect oui = null;
        Lanceur cannon = null;
        Host.Build(() =>
        {
            On<Camera>(new GameObject("cam") { tag = "MainCamera" });
            // The ground is on layer 8, and its 100 by 1 by 100 box centred at the origin has its
            // top face at y = 0.5, where hitdown must set the pin.
            On<BoxCollider>(new GameObject("ground") { layer = 8 }, b => b.size = new Vector3(100, 1, 100));
            building = On<batiement>(new GameObject("house")).gameObject;
            oui = On<OuiSelect>(new GameObject("panel"), o =>
            {
                o.bt_level = On<Button>(Child("level", o.gameObject));
                o.txt_level = On<Text>(Child("txt", o.gameObject));
            });
            pin = On<hitdown>(new GameObject("pin"), h => h.layer = 1 << 8).gameObject;
            post = On<MagicFix>(new GameObject("post"), f => f.canBuildLayers = 1 << 8).gameObject;
            post.transform.position = new Vector3(0, 4, 0);
            // fast_move starts 100 units away and must reach its goal at the origin within the
            // time stepped.
            mover = On<fast_move>(new GameObject("mover"), f => f.target = new GameObject("goal")).transform;
            mover.position = new Vector3(100, 0, 0);
            // LinkObj's own object must go inactive once its linked obj is deactivated.
            link = On<LinkObj>(new GameObject("link"), l => l.obj = new GameObject("off")).gameObject;
            var unit = new GameObject("unit");
            On<info>(unit);
            // Team 0 is red, and the Team_Color ring under a unit with info must take that colour.
            e.team[0].color = Color.red;
            ring = On<SpriteRenderer>(On<Team_Color>(Child("ring", unit)).gameObject);
            wheel = On<MeshRenderer>(new GameObject("wheel"));
            // A UV scroll speed of 1 must leave the offset's y between 4 and 4.2 after four
            // seconds plus five frames.
            On<UVmove>(wheel.gameObject, u => u.speed = 1);
            // The marker rotates around a 200 by 100 frame and must end on its edge, where x is
            // ±100 or y is ±50, half the width or height.
            marker = On<UIAnimation>(Child("marker", On<RectTransform>(new GameObject("frame"), r => r.sizeDelta = new Vector2(200, 100)).gameObject), u => u.rotation_around_parent = true).transform;
            sign = On<LookCam>(new GameObject("sign")).transform;
            // LookCam on a sign at x = 5, with the camera at the origin, must face it along -x.
            sign.position = new Vector3(5, 0, 0);
            // Myk sits on the Animator child of a disabled Perso, and sending OnAnimatorIK must
            // set the right-hand IK weight to 1.
            body = On<Animator>(Child("body", On<Perso>(new GameObject("hero"), p => p.enabled = false).gameObject));
            On<Myk>(body.gameObject);
            // The cannon is at the origin with offset (0, 1, 0), which is where the cloned ball
            // must appear.
            cannon = On<Lanceur>(new GameObject("cannon"), l => { l.Obj = On<SphereCollider>(new GameObject("ball")).gameObject; l.offset = new Vector3(0, 1, 0); });
            On<BoxCollider>(cannon.gameObject);
        });
        // The building is selected so that the panel's level button acts on it, taking it to level
        // 2.
        e.obj_select = building;
        Host.Seconds(4);
        oui.bt_level.onClick.Invoke();
        cannon.Create_Obj();
        link.GetComponent<LinkObj>().obj.SetActive(false);
        Host.Send(body.gameObject, "OnAnimatorIK");
        Host.Frames(5);

        Assert.Equal(2, building.GetComponent<batiement>().level);
        Assert.Equal(9, m.money);
        Assert.Equal("2", oui.txt_level.text);
        Assert.Equal(new Vector3(0, 0.5f, 0), pin.transform.position);
        Assert.Equal(new Vector3(0, 2.5f, 0), post.transform.position);
        Assert.Equal(Vector3.zero, mover.position);
        Assert.False(link.activeSelf);
        Assert.Equal(Color.red, ring.color);
        Assert.InRange(wheel.material.mainTextureOffset.y, 4f, 4.2f);
        Assert.True(Mathf.Abs(marker.localPosition.x) == 100 || Mathf.Abs(marker.localPosition.y) == 50);
        Assert.True(sign.forward == new Vector3(-1, 0, 0));
        Assert.Equal(1f, body.GetIKPositionWeight(AvatarIKGoal.RightHand));
        Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("ball(Clone)").transform.position);
        Assert.Empty(Host.Errors);
    }
}
