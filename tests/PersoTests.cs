/*
 * Drives the character component through a small brawler level and checks the results. Level
 * builds the scene singletons, and Character adds a Perso shaped as its prefab. Each test calls
 * Level first, because the characters are built into the scene it sets up. Each test then steps
 * simulated frames or seconds and checks position, tag, life, money or what the character carries.
 * Objects created inside Host.Assets are the prefabs the game code clones, while objects made in
 * Host.Build are scene objects set up before they wake.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PersoTests : Play
{
    // A brawler level: manage (Ffa, one weapon), easy spawning nothing, Sonman, camera, Respawn point, Cam_Look area, floor.
    internal static GameObject Level(Mode_difficity difficulty = Mode_difficity.Normal)
    {
        // respawn starts null so the Build lambda can assign it and the method can return it
        // afterwards. The gun is made first, outside Build, because the manage weapon list needs a
        // reference to it.
        GameObject weapon, respawn = null;
        using (Host.Assets()) weapon = new GameObject("gun", typeof(gWeapon));
        Host.Build(() =>
        {
            var m = new GameObject("manage").AddComponent<manage>();
            m.opt_mode = Mode_de_jeu.Ffa;
            m.opt_difficulty = difficulty;
            m.weapon = new List<manage.Stuff> { new manage.Stuff { iam = weapon } };
            m.fake_need = new int[1];
            var e = new GameObject("easy").AddComponent<easy>();
            // Giving all three creation kinds Tagg.erase is how the level avoids spawning
            // anything, so only the characters the tests build are present.
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            for (int i = 0; i < 4; i++) e.inpot.Add(new easy.control());
            var s = new GameObject("Sonman").AddComponent<Sonman>();
            // The loop runs from 0 through ok inclusive, giving one all_son entry per Sonnore
            // value, each with an empty source list, so a lookup by enum index finds an entry.
            for (int i = 0; i <= (int)Sonnore.ok; i++) s.All.Add(new Sonman.all_son { typ = (Sonnore)i, son = new List<AudioSource>() });
            new GameObject("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
            // The Respawn-tagged point at z = -20 is where a fallen character is expected to
            // reappear, and Level returns it so the fall test can compare positions.
            respawn = new GameObject("spawn") { tag = "Respawn" };
            respawn.transform.position = new Vector3(0, 0, -20);
            var look = new GameObject("Cam_Look").AddComponent<BoxCollider>();
            look.size = new Vector3(10, 1, 10);
            look.isTrigger = true;
            // A 100 by 1 by 100 box centred at y = -0.5 has its top face at y = 0, which is the
            // height the tests expect a standing character's origin to rest at.
            var floor = new GameObject("Floor").AddComponent<BoxCollider>();
            floor.size = new Vector3(100, 1, 100);
            floor.transform.position = new Vector3(0, -0.5f, 0);
        });
        return respawn;
    }

    // A character as its prefab holds it: a controller above its feet, Animator with hand bones, a carry point.
    internal static Perso Character(string name, Vector3 at, int team = 0, bool bot = false, bool boss = false)
    {
        Perso p = null;
        Host.Build(() =>
        {
            var go = new GameObject(name);
            go.transform.position = at;
            // The controller centre is raised one unit, so the capsule sits above the transform
            // and the feet are at the object's origin; the floor test expects y = 0 there.
            go.AddComponent<CharacterController>().center = Vector3.up;
            p = go.AddComponent<Perso>();
            p.team = team; p.bot = bot; p.boss = boss;
            // The Animator child holds LeftHand and RightHand bones, and the bonus test expects a
            // picked gun to end up parented under RightHand.
            var meca = new GameObject("meca", typeof(Animator));
            meca.transform.SetParent(go.transform, false);
            new GameObject("LeftHand").transform.SetParent(meca.transform, false);
            new GameObject("RightHand").transform.SetParent(meca.transform, false);
            // take.pos is a carry point two units above the character, and TakeIt must put the
            // carried box exactly at its world position.
            p.take.pos = new GameObject("carry").transform;
            p.take.pos.SetParent(go.transform, false);
            p.take.pos.localPosition = new Vector3(0, 2, 0);
        });
        return p;
    }

    /// <summary>
    /// Names the object after its tag and adds the listed components at a position. Whether the
    /// result is a prefab or a scene object depends on whether it is called inside Host.Assets or
    /// Host.Build.
    /// </summary>
    static GameObject Body(Vector3 at, string tag, params System.Type[] types)
    {
        var go = new GameObject(tag, types) { tag = tag };
        go.transform.position = at;
        return go;
    }

    static void Hit(Perso p, GameObject bonus)
    {
        // Sends OnControllerColliderHit to the character with a hit built from its controller and
        // the bonus collider, so a pickup runs as if the two had touched.
        Host.Send(p.gameObject, "OnControllerColliderHit", new ControllerColliderHit(p.GetComponent<CharacterController>(), bonus.GetComponent<Collider>()));
    }

    [Fact]
    public void Player_moves_carries_and_throws_a_box_throws_a_grenade_and_picks_a_bonus()
    {
        Level();
        GameObject grenade, crate;
        using (Host.Assets())
        {
            // The grenade's after value of 0.2 is below the half second waited after the throw and
            // before other's life is checked.
            grenade = Body(Vector3.zero, "Untagged", typeof(SphereCollider), typeof(Rigidbody), typeof(Greenade));
            grenade.GetComponent<Greenade>().after = 0.2f;
            // This crate is the asset CaisseDrop drops, and it carries 10 money, the lower bound
            // checked after the pickup.
            crate = Body(Vector3.zero, "Untagged", typeof(BoxCollider), typeof(Rigidbody), typeof(Bonus));
            crate.GetComponent<Bonus>().money = 10;
        }
        GameObject box = null;
        Host.Build(() =>
        {
            // The box sits 2.5 units along x, inside the 1.5 to 3 units the player walks in half a
            // second, so TakeIt can reach it.
            box = Body(new Vector3(2.5f, 0.5f, 0), "Box", typeof(BoxCollider), typeof(Rigidbody));
            new GameObject("drop").AddComponent<CaisseDrop>().obj = new[] { crate };
        });
        var player = Character("Perso", Vector3.zero);
        var other = Character("Other", new Vector3(0, 0, 3), 1);
        player.drop.obj = grenade;
        // One frame lets every component wake and start before input is set.
        Host.Frames(1);

        // Holding Horizontal at 1 for half a second must move the player 1.5 to 3 units along x
        // while z stays within 0.3 of zero.
        ETCInput.SetAxis("Horizontal", 1);
        Host.Seconds(0.5f);
        ETCInput.SetAxis("Horizontal", 0);
        Assert.InRange(player.transform.position.x, 1.5f, 3f);
        Assert.InRange(player.transform.position.z, -0.3f, 0.3f);

        player.TakeIt();
        Host.Frames(1);
        Assert.Same(box, player.take.obj);
        // Carrying changes the box's tag from Box to Untagged, and Drop_Box gives it back.
        Assert.Equal("Untagged", box.tag);
        Assert.Equal(player.take.pos.position, box.transform.position);
        player.Drop_Box();
        Assert.Equal("Box", box.tag);
        // The dropped box is thrown, so its velocity along the player's forward must exceed 5.
        Assert.True(Vector3.Dot(box.GetComponent<Rigidbody>().velocity, player.transform.forward) > 5);

        // Turning toward the other character, three units along z, aims the grenade at it.
        player.transform.rotation = Quaternion.LookRotation(other.transform.position - player.transform.position);
        player.Lance_Grenade();
        Assert.Equal(2, player.drop.count);
        Host.Seconds(0.5f);
        // Half a second later the target has lost 11 of its 100 life and been pushed past z = 3.2,
        // while the thrower keeps all 100.
        Assert.Equal(89, other.stat.life);
        Assert.Equal(100, player.stat.life);
        Assert.True(other.transform.position.z > 3.2f);

        // Five seconds give CaisseDrop time to put a Bonus into the scene for FindObjectOfType to
        // find.
        Host.Seconds(5);
        var bonus = Object.FindObjectOfType<Bonus>();
        Assert.NotNull(bonus);
        Hit(player, bonus.gameObject);
        Host.Frames(1);
        Assert.InRange(manage.me.money, 10, 19);
        // A destroyed object compares equal to null through Unity's overloaded ==, which is why
        // this check uses == rather than Assert.Null.
        Assert.True(bonus == null);
        Assert.Equal("RightHand", player.gun.transform.parent.name);
        var gun = player.gun;
        // A second Bonus, with no Rigidbody, is made straight into the scene. Touching it must
        // destroy the current gun and give the player a new one.
        Host.Build(() => crate = Body(Vector3.zero, "Untagged", typeof(BoxCollider), typeof(Bonus)));
        Hit(player, crate);
        Host.Frames(1);
        Assert.True(gun == null && player.gun != null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_perso_stands_on_the_floor_a_jump_lands_back_on_it_and_a_dropped_crate_rests_on_it()
    {
        Level();
        GameObject crate;
        using (Host.Assets()) crate = Body(Vector3.zero, "Untagged", typeof(BoxCollider), typeof(Rigidbody), typeof(Bonus));
        Host.Build(() =>
        {
            var drop = new GameObject("drop").AddComponent<CaisseDrop>();
            drop.obj = new[] { crate };
            drop.only_one = true;
        });
        var player = Character("Perso", new Vector3(20, 0, 0));
        // Twenty seconds let everything settle: the player rests at y = 0 with full life, and the
        // dropped crate's centre rests at 0.5, half its unit height above the floor top.
        Host.Seconds(20);
        Assert.Equal(0f, player.transform.position.y, 3);
        Assert.Equal(100, player.stat.life);
        Assert.Equal(0.5f, Object.FindObjectOfType<Bonus>().transform.position.y, 3);

        // go_jump requests a jump. Within ten frames the Animator's Jump bool is set and the
        // character is above y = 1; four seconds later it is grounded at y = 0 again.
        player.jump.go_jump = true;
        Host.Frames(10);
        Assert.True(player.meca.GetBool("Jump") && player.transform.position.y > 1);
        Host.Seconds(4);
        Assert.Equal(0f, player.transform.position.y, 3);
        Assert.True(player.GetComponent<CharacterController>().isGrounded);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_walker_turns_to_the_gold_and_pays_it_on_touch()
    {
        Level();
        WalkHere walker = null;
        GameObject gold = null;
        Host.Build(() =>
        {
            // The gold is ten units along +x from the walker at the same z, so after three frames
            // the walker must face +x and move that way.
            gold = Body(new Vector3(20, 0, 10), "Gold", typeof(BoxCollider), typeof(Bonus));
            walker = Body(new Vector3(10, 0, 10), "Untagged", typeof(Rigidbody), typeof(WalkHere)).GetComponent<WalkHere>();
            walker.tags = Tagg.Gold;
            // Gravity is off, so the velocity check sees only the walker's own motion.
            walker.GetComponent<Rigidbody>().useGravity = false;
        });
        Host.Frames(3);
        Assert.True(walker.transform.forward.x > 0.99f && walker.rig.velocity.x > 0);
        // OnCollisionEnter is called directly with a Collision around the gold's collider, and one
        // frame later the gold must be destroyed.
        walker.OnCollisionEnter(new Collision(gold.GetComponent<Collider>(), walker.transform.position));
        Host.Frames(1);
        Assert.True(gold == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void No_grenade_at_count_0_no_box_beyond_3_units_and_a_fall_respawns_for_10_life()
    {
        var respawn = Level();
        GameObject grenade;
        // This grenade asset carries only Greenade, which is enough for FindObjectOfType to spot
        // any copy that gets thrown.
        using (Host.Assets()) grenade = Body(Vector3.zero, "Untagged", typeof(Greenade));
        GameObject box = null;
        // The box is four units from the player, and TakeIt is expected to leave it, keeping its
        // Box tag.
        Host.Build(() => box = Body(new Vector3(4, 0, 0), "Box", typeof(BoxCollider), typeof(Rigidbody)));
        var player = Character("Perso", Vector3.zero);
        player.drop.obj = grenade;
        // With count at 0, Lance_Grenade must spawn nothing.
        player.drop.count = 0;
        Host.Frames(1);

        player.Lance_Grenade();
        player.TakeIt();
        Host.Frames(1);
        Assert.Null(Object.FindObjectOfType<Greenade>());
        Assert.Null(player.take.obj);
        Assert.Equal("Box", box.tag);

        // Dropping the player to y = -6 counts as a fall: on the next frame it is at the Respawn
        // point with 90 life, 10 below the full 100.
        player.transform.position = new Vector3(0, -6, 0);
        Host.Frames(1);
        Assert.Equal(respawn.transform.position, player.transform.position);
        Assert.Equal(90, player.stat.life);
        Assert.Empty(Host.Errors);
    }
}
