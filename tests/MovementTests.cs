/*
 * Checks walking, targeting, scripted jumps and bot attacks. For every test the constructor sets
 * up an easy match with two empty teams and all create_ fields set to Tagg.erase. It also adds a
 * main camera and a 100 by 100 floor whose top is at y 0. Unit places an info with its team and
 * bot flag and lets each test add parts. Time advances through Host, and input arrives through
 * Host.Axis, Host.Press and ETCInput.Press.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MovementTests : Play
{
    public MovementTests()
    {
        Make<easy>("easy", e =>
        {
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            e.team = new List<easy.Team> { new easy.Team { unit = new List<GameObject>() }, new easy.Team { unit = new List<GameObject>() } };
        });
        Make<Camera>("Camera", c => c.tag = "MainCamera");
        // One unit thick and centred at -0.5, so its top face lies at y 0, where the walkers are
        // expected to stand.
        Make<BoxCollider>("Floor", f => { f.size = new Vector3(100, 1, 100); f.transform.position = new Vector3(0, -0.5f, 0); });
    }

    // A unit as a level holds it: its info (team, bot) and the parts added by `add`.
    static info Unit(string name, int team, Vector3 at, bool bot = false, System.Action<GameObject> add = null)
    {
        return Make<info>(name, i =>
        {
            i.team = team; i.bot = bot; i.transform.position = at;
            if (add != null) add(i.gameObject);
        });
    }

    [Fact]
    public void A_unit_walks_on_the_axis_a_cible_picks_the_nearest_enemy_and_mijump_lands_on_its_point()
    {
        // With the default height of 2, a center of up puts the capsule's bottom at the unit's
        // position, on the floor.
        var walker = Unit("Perso", 0, Vector3.zero, false, g => { g.AddComponent<CharacterController>().center = Vector3.up; g.AddComponent<Animator>(); g.AddComponent<deplace>(); });
        var seeker = Unit("Seeker", 0, new Vector3(20, 0, 0), false, g => g.AddComponent<cible>().cible_info = true);
        Unit("Friend", 0, new Vector3(21, 0, 0));
        var near = Unit("Near", 1, new Vector3(23, 0, 0));
        var far = Unit("Far", 1, new Vector3(26, 0, 0));
        mijump jumper = null;
        Unit("Jumper", 0, new Vector3(-20, 0, 0), false, g =>
        {
            g.AddComponent<CharacterController>(); g.AddComponent<Animator>();
            jumper = g.AddComponent<mijump>();
            jumper.move_to = new Vector3(-16, 0, 4); jumper.durer = 0.5f; jumper.hauteur = 2;
        });

        // Holding Vertical at 1 for a second must move the walker 5 to 10 along z only, keep it on
        // the floor, and feed 1 to the animator's Vertical.
        Host.Axis("Vertical", 1);
        Host.Seconds(1);
        Assert.InRange(walker.transform.position.z, 5f, 10f);
        Assert.Equal(0f, walker.transform.position.x, 3);
        Assert.Equal(0f, walker.transform.position.y, 3);
        Assert.Equal(1f, walker.GetComponent<Animator>().GetFloat("Vertical"));

        // The seeker at x 20 has a friend at 21 and enemies at 23 and 26. It must pick the nearer
        // enemy, skipping its own team, and switch to the far one a frame after the near one is
        // deactivated.
        Host.Seconds(0.2f);
        var pick = seeker.GetComponent<cible>();
        Assert.Equal(near.gameObject, pick.Target);
        near.gameObject.SetActive(false);
        Host.Frames(1);
        Assert.Equal(far.gameObject, pick.Target);

        // The jumper goes from -20,0,0 to move_to -16,0,4 over durer 0.5 with hauteur 2. Midway it
        // is above y 1, and after 0.55 s it sits exactly at move_to and is no longer in the air.
        jumper.Try_Jump();
        Host.Seconds(0.25f);
        Assert.True(jumper.transform.position.y > 1);
        Host.Seconds(0.3f);
        Assert.Equal(jumper.move_to, jumper.transform.position);
        Assert.False(jumper.inair);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_jump_pressed_on_a_frame_without_a_physics_step_still_jumps()
    {
        // Physics steps are spread to 0.04 s so that, as the test's name puts it, a press can fall
        // on a frame without a step. The press is repeated twice.
        Time.fixedDeltaTime = 0.04f;
        var walker = Unit("Perso", 0, Vector3.zero, false, g => { g.AddComponent<CharacterController>().center = Vector3.up; g.AddComponent<Animator>(); g.AddComponent<deplace>().can_jump = true; });
        Host.Seconds(1);
        for (int i = 0; i < 2; i++)
        {
            Host.Press(KeyCode.Space);
            Host.Seconds(0.2f);
            Assert.True(walker.transform.position.y > 0.5f);
            // 3.01 s is enough to land back at y 0 before the next press.
            Host.Seconds(3.01f);
            Assert.Equal(0f, walker.transform.position.y, 3);
        }
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_bot_attacks_only_a_target_within_its_distance()
    {
        // The target starts 10 away, so the bot picks it but does not attack. Once the target is
        // moved to 5, the bot attacks within two seconds.
        var target = Unit("Perso", 0, new Vector3(0, 0, 10));
        var bot = Unit("Bot", 1, Vector3.zero, true, g =>
        {
            g.AddComponent<Animator>();
            g.AddComponent<cible>().cible_info = true;
            g.AddComponent<MecaBot>().wait = 0;
        });
        var meca = bot.GetComponent<Animator>();
        Host.Seconds(4);
        Assert.Equal(target.gameObject, bot.GetComponent<cible>().Target);
        Assert.False(meca.GetBool("atk"));
        target.transform.position = new Vector3(0, 0, 5);
        Host.Seconds(2);
        Assert.True(meca.GetBool("atk"));
    }

    [Fact]
    public void A_bot_in_reach_attacks_once_each_interval()
    {
        Unit("Perso", 0, new Vector3(0, 0, 5));
        Unit("Bot", 1, Vector3.zero, true, g =>
        {
            g.AddComponent<Animator>();
            g.AddComponent<cible>().cible_info = true;
            var m = g.AddComponent<MecaBot>();
            // every of 1 to 1 gives one trigger attack per second, so after 10.5 s the log must
            // hold 9 to 11 attack lines.
            m.wait = 0; m.every = new Vector2(1, 1); m.usebool = false; m.usetrigger = true; m.strs = new[] { "atk" };
        });
        Debug.logs.Clear();
        Host.Seconds(10.5f);
        Assert.InRange(Debug.logs.Count(l => l == "ssatk"), 9, 11);
    }

    [Fact]
    public void Superjump_leaps_ahead_only_from_the_ground()
    {
        // Starts 5 above the floor. The jump is pressed after a single Move down while still in
        // the air, so the only change is that move, to y 4. After the Move of 10 reaches the
        // ground, the jump carries the jumper 20 to 25 ahead and gives movement back.
        var jumper = Make<Basic_anim>("Jumper", b => { b.transform.position = Vector3.up * 5; b.gameObject.AddComponent<CharacterController>().center = Vector3.up; b.gameObject.AddComponent<superjump>(); });
        Host.Frames(1);
        jumper.car.Move(Vector3.down);
        ETCInput.Press("jump");
        Host.Seconds(1);
        Assert.Equal(Vector3.up * 4, jumper.transform.position);

        jumper.car.Move(Vector3.down * 10);
        ETCInput.Press("jump");
        Host.Seconds(1);
        Assert.InRange(jumper.transform.position.z, 20f, 25.01f);
        Assert.True(jumper.can_move);
    }
}
