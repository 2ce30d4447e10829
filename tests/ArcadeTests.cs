/*
 * Tests for the arcade game scripts, each building a small scene on the Play host around the level
 * object from Level(). They drive it with sent physics messages, pressed ETCInput buttons, mouse
 * placement and simulated time. Results are read from the shared easy.me, Sonman.me and manage.me
 * instances and from playCount on the sound sources. Most tests end by asserting that the host
 * logged no errors.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ArcadeTests : Play
{
    /// <summary>
    /// The extra types go to the GameObject constructor, so they are on the object before T is
    /// added.
    /// </summary>
    static T Add<T>(string name, float x, float z, params System.Type[] more) where T : Component
    {
        var g = new GameObject(name, more);
        g.transform.position = new Vector3(x, 0, z);
        return g.AddComponent<T>();
    }

    /// <summary>
    /// A box collider on an object named and tagged with the same string, used as the other side of
    /// trigger and collision messages.
    /// </summary>
    static Collider Tagged(string tag, float x, float z)
    {
        var c = Add<BoxCollider>(tag, x, z);
        c.gameObject.tag = tag;
        return c;
    }

    // The level's easy (creating no car, player or boss) and the sound manager, each sound its own source.
    static easy Level()
    {
        var e = Add<easy>("easy", 0, 0);
        e.create_car = e.create_player = e.create_boss = Tagg.erase;
        e.team.Add(new easy.Team { unit = new List<GameObject>() });
        var s = Add<Sonman>("sonman", 0, 0);
        // Each call makes a fresh source with a clip, so every sound has its own playCount to
        // assert on.
        System.Func<AudioSource> src = () => { var a = new GameObject().AddComponent<AudioSource>(); a.clip = new AudioClip(); return a; };
        // src runs once here, so the chained assignment gives all four bonus sounds one shared
        // source.
        s.son_take_bonus = s.son_push_bonus = s.son_bonus = s.son_best = src();
        s.action = src();
        s.boost = src();
        // Eleven one-source groups, indexed by a Sonnore value cast to int, as the runner test
        // does with Sonnore.hit.
        for (int i = 0; i < 11; i++) s.All.Add(new Sonman.all_son { son = new List<AudioSource> { src() } });
        return e;
    }

    /// <summary>
    /// Mana is the change expected on the owner's mana: -10 takes the runner from 100 to 90.
    /// </summary>
    static Skill SkillOf(Component root, int mana)
    {
        var s = Add<Skill>("skill", 0, 0);
        s.transform.SetParent(root.transform);
        s.Mana = mana;
        return s;
    }

    [Fact]
    public void A_runner_scores_while_running_its_first_crash_ends_the_match_and_obstacles_react_to_it()
    {
        fakespeed run = null;
        GameObject ob = null, piece = null;
        OnCollider rock = null;
        Host.Build(() =>
        {
            Level();
            run = Add<fakespeed>("runner", 0, 0, typeof(Rigidbody), typeof(BoxCollider), typeof(info));
            run.tag = "Player";
            run.GetComponent<Rigidbody>().useGravity = false;
            // Gravity is off, so only the runner's own motion moves it; within two seconds it is
            // expected past z 10 with a score of at least 6.
            run.speed = 1000;
            run.ondead = SkillOf(run, -10);
            // The child piece has a Rigidbody with gravity off, so its later useGravity check
            // shows the crash released it.
            ob = Add<hit>("obstacle", 0, 50, typeof(Rigidbody), typeof(SphereCollider)).gameObject;
            piece = Add<Rigidbody>("piece", 0, 50).gameObject;
            piece.GetComponent<Rigidbody>().useGravity = false;
            piece.transform.SetParent(ob.transform);
            rock = Add<OnCollider>("rock", 0, 60);
            // With tagg Player and brodcast "heal", a hit from the runner is expected to refill
            // its life to max_life.
            rock.tagg = Tagg.Player;
            rock.brodcast = "heal";
        });
        var body = run.GetComponent<info>();
        var touch = run.GetComponent<Collider>();
        Host.Seconds(2);
        Assert.True(easy.me.score >= 6);
        Assert.True(run.transform.position.z > 10);
        Host.Send(run.gameObject, "OnTriggerEnter", Tagged("gate", 0, 40));
        Assert.Equal(1, easy.me.combo);
        Assert.Equal(1, Sonman.me.All[(int)Sonnore.hit].son[0].playCount);

        Host.Send(run.gameObject, "OnCollisionEnter", new Collision());
        // Two crashes in a row: mana 90 means the -10 death skill ran once, for the first crash
        // only.
        Host.Send(run.gameObject, "OnCollisionEnter", new Collision());
        Assert.True(easy.me.isfinish);
        Assert.Equal(90, body.stat.mana);
        int score = easy.me.score;
        // After the finish, the score must stay frozen while time passes.
        Host.Seconds(0.4f);
        Assert.Equal(score, easy.me.score);

        // The obstacle gets both the trigger and the collision from the runner's collider. One
        // frame later, its Rigidbody is expected gone, its piece falling, 150 points added and the
        // action sound played once.
        Host.Send(ob, "OnTriggerEnter", touch);
        Host.Send(ob, "OnCollisionEnter", new Collision(touch, ob.transform.position));
        Host.Frames(1);
        Assert.Null(ob.GetComponent<Rigidbody>());
        Assert.True(piece.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(score + 150, easy.me.score);
        Assert.Equal(1, Sonman.me.action.playCount);

        // Life is lowered first, so a return to max_life shows the heal happened.
        body.stat.life = 10;
        Host.Send(rock.gameObject, "OnCollisionEnter", new Collision(touch, rock.transform.position));
        Assert.Equal(body.stat.max_life, body.stat.life);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Falling_on_the_player_ends_the_match()
    {
        OnCollider rock = null;
        Host.Build(() => { Level(); rock = Add<OnCollider>("rock", 0, 0); });
        var player = Tagged("Player", 0, 0);
        // Set by hand, because Level() creates no player.
        easy.me.player = player.gameObject;
        Host.Send(rock.gameObject, "OnCollisionEnter", new Collision(player, Vector3.zero));
        Assert.True(easy.me.isfinish);
    }

    [Fact]
    public void Making_every_piece_match_wins_with_the_score_doubled()
    {
        var mat = new Material();
        var pieces = new fast_hit[2];
        Host.Build(() =>
        {
            Level();
            for (int i = 0; i < 2; i++)
            {
                pieces[i] = Add<fast_hit>("piece", i, 0, typeof(SkinnedMeshRenderer), typeof(Animator), typeof(UnityEngine.AI.NavMeshAgent), typeof(Basic_anim));
                pieces[i].mat = new[] { mat };
            }
        });
        Host.Seconds(1.6f);
        var b = pieces[1];
        int before = 0;
        // Hits alternate between 2 and 4 until the match ends, at most 200 times; before keeps the
        // score from just before the winning hit.
        for (int i = 0; !easy.me.isfinish && i < 200; i++)
        {
            before = easy.me.score;
            b.hitme(i % 2 == 0 ? 2 : 4);
        }
        Assert.Same(mat, b.skin.material);
        Assert.Equal(pieces[0].z, b.z);
        // Each scale axis is expected at z * 0.5 + 1, so z 2 gives a scale of 2.
        Assert.Equal(Vector3.one * (b.z * .5f + 1), b.transform.localScale);
        // The winning hit adds 20 and then the total is doubled: from 100 before, the final score
        // would be 240.
        Assert.Equal((before + 20) * 2, easy.me.score);
        Assert.True(easy.me.youwin);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Growing_scales_the_player_and_moves_the_camera_up_to_level_50()
    {
        Growup g = null;
        Host.Build(() =>
        {
            Level().scriptplayer = Add<info>("perso", 0, 0);
            g = Add<Growup>("grow", 0, 0);
            g.txt = new GameObject().AddComponent<Text>();
            // 51 entries cover levels 0 to 50, the highest level the test expects.
            g.camvv = new Vector3[51];
            g.vv = new GameObject("cam").transform;
            g.y = 2;
            g.z = 3;
        });
        Host.Frames(1);
        g.grow();
        g.grow();
        Host.Seconds(0.5f);
        Assert.Equal("Level 2", g.txt.text);
        Assert.Equal(Vector3.one * 2, easy.me.scriptplayer.transform.localScale);
        // At level 2, the camera target is expected at y 2 and z 3 each times three, with z
        // negated: (0, 6, -9).
        Assert.Equal(new Vector3(0, 6, -9), g.vv.localPosition);
        // At level 50, one more grow must leave the level at 50 and raise no error.
        g.lvl = 50;
        g.grow();
        Assert.Equal(50, g.lvl);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_click_on_the_ground_places_the_selected_unit_for_25_money_but_not_near_a_player()
    {
        Builder bd = null;
        Collider near = null;
        Host.Build(() =>
        {
            Level();
            Add<manage>("manage", 0, 0);
            Add<EventSystem>("events", 0, 0);
            var cam = Add<Camera>("cam", 0, 0);
            cam.tag = "MainCamera";
            // The camera sits at height 10 pitched 90 degrees, looking straight down on the
            // ground.
            cam.transform.position = new Vector3(0, 10, 0);
            cam.transform.rotation = Quaternion.Euler(90, 0, 0);
            var ground = Add<BoxCollider>("ground", 0, 0);
            ground.size = new Vector3(40, 2, 40);
            // The 40 by 2 by 40 box centred at y 1 has its top at y 2, where the placed unit is
            // expected.
            ground.transform.position = Vector3.up;
            near = Tagged("Player", 20, 20);
            bd = Add<Builder>("builder", 0, 0);
            using (Host.Assets())
            {
                bd.Selection = new[] { new GameObject("unit0", typeof(info)), new GameObject("unit1", typeof(info)) };
                bd.obj_fx_create = new GameObject("fx");
            }
            bd.canvas_parent = new GameObject("preview").transform;
            bd.layer = 1;
            bd.mini_distance = 3;
        });
        Host.Frames(1);
        // Canvas_Build is expected to select unit 1 and show a preview whose info script is
        // disabled.
        bd.Canvas_Build();
        Assert.Equal(1, manage.me.incar);
        Assert.False(bd.canvas_parent.GetComponentInChildren<info>().enabled);

        manage.me.money = 30;
        Host.MouseAt(new Vector3(960, 540, 0));
        // Two placements with 30 money: the first costs 25 and leaves 5, and the second must not
        // place a unit, so only one unit1 clone exists.
        bd.PlaceObject();
        bd.PlaceObject();
        Host.Frames(1);
        Assert.Single(Object.FindObjectsOfType<info>(), u => u.name == "unit1(Clone)" && u.transform.position == new Vector3(0, 2, 0) && u.iam == 1);
        Assert.Equal(5, manage.me.money);

        bd.up();
        manage.me.money += 25;
        // At (1, 0, 0), the player is about 2.24 from the point (0, 2, 0), inside mini_distance 3,
        // and that player is expected to become easy.me.player.
        near.transform.position = new Vector3(1, 0, 0);
        bd.PlaceObject();
        Assert.Equal(31, manage.me.money);
        Assert.Same(near.gameObject, easy.me.player);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_villager_brings_wood_to_the_town_and_uses_its_skill_for_gold()
    {
        paysan v = null;
        Collider wood = null, gold = null, town = null;
        Host.Build(() =>
        {
            Level();
            Add<manage>("manage", 0, 0);
            v = Add<paysan>("villager", 0, 0, typeof(Animator), typeof(info), typeof(cible));
            v.GetComponent<cible>().simple_iam = true;
            v.use = SkillOf(v, -5);
            v.tag_wood = Tagg.Box;
            v.tag_gold = Tagg.Gold;
            v.tag_town = Tagg.Respawn;
            wood = Tagged("Box", 5, 0);
            gold = Tagged("Gold", -5, 0);
            town = Tagged("Respawn", 0, 5);
        });
        Host.Frames(1);
        var stat = v.GetComponent<info>().stat;
        int w = manage.me.wood;
        // Each entry is the trigger touched, then the expected wood and mana. Wood gives nothing
        // until the town adds 10 and one skill use costs 5 mana. After gold, the next town visit
        // costs another 5. A final visit with nothing carried changes neither.
        foreach (var (at, wood_after, mana_after) in new[] { (wood, w, 100), (town, w + 10, 95), (gold, w + 10, 95), (town, w + 10, 90), (town, w + 10, 90) })
        {
            Host.Send(v.gameObject, "OnTriggerEnter", at);
            Assert.Equal(wood_after, manage.me.wood);
            Assert.Equal(mana_after, stat.mana);
        }
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void The_heal_station_heals_a_player_inside_then_moves_away()
    {
        HealBeast h = null;
        Host.Build(() =>
        {
            Level();
            Tagged("Respawn", 10, 0);
            h = Add<HealBeast>("station", 0, 0, typeof(Animation), typeof(BoxCollider), typeof(Fast_Replace));
            // With tt Respawn and wait 0, the Respawn point at (10, 0, 0) is where the station is
            // expected to move.
            h.GetComponent<Fast_Replace>().tt = Tagg.Respawn;
            h.GetComponent<Fast_Replace>().wait = 0;
            h.collid = h.GetComponent<BoxCollider>();
            foreach (var clip in new[] { "open", "close" }) h.GetComponent<Animation>().AddClip(new AnimationClip(), clip);
            using (Host.Assets()) h.heal = new GameObject("heal");
        });
        Host.Frames(1);
        // A press with no player inside must give no score.
        ETCInput.Press("heal");
        Host.Frames(1);
        Assert.Equal(0, easy.me.score);
        Host.Send(h.gameObject, "OnTriggerEnter", Tagged("Player", 0, 0));
        ETCInput.Press("heal");
        Host.Frames(1);
        Assert.InRange(easy.me.score, 150, 299);
        Assert.NotNull(GameObject.Find("heal(Clone)"));
        Assert.True(h.GetComponent<Animation>().IsPlaying("open"));
        Assert.False(h.collid.enabled);
        // Over 1.6 seconds the station is expected to close again: collider back on, moved to the
        // Respawn point, playing close.
        Host.Seconds(1.6f);
        Assert.True(h.collid.enabled);
        Assert.Equal(new Vector3(10, 0, 0), h.transform.position);
        Assert.True(h.GetComponent<Animation>().IsPlaying("close"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_second_heal_in_the_pause_gives_nothing_and_the_lone_hidden_point_takes_the_station_back()
    {
        HealBeast h = null;
        Collider point = null;
        Host.Build(() =>
        {
            Level();
            point = Tagged("Respawn", 10, 0);
            h = Add<HealBeast>("station", 0, 0, typeof(Animation), typeof(BoxCollider), typeof(Fast_Replace));
            var fr = h.GetComponent<Fast_Replace>();
            // hide_spawn and OnY -5 are the settings under test. The point is expected hidden
            // after the move, and the station dropped to y -10 is expected back on it.
            fr.tt = Tagg.Respawn; fr.wait = 0; fr.hide_spawn = true; fr.OnY = -5;
            h.collid = h.GetComponent<BoxCollider>();
            foreach (var clip in new[] { "open", "close" }) h.GetComponent<Animation>().AddClip(new AnimationClip(), clip);
            using (Host.Assets()) h.heal = new GameObject("heal");
        });
        Host.Send(h.gameObject, "OnTriggerEnter", Tagged("Player", 0, 0));
        ETCInput.Press("heal");
        Host.Frames(1);
        int score = easy.me.score;
        ETCInput.Press("heal");
        Host.Frames(1);
        // A second press in the same pause must leave the score unchanged.
        Assert.Equal(score, easy.me.score);
        Host.Seconds(1.6f);
        Assert.False(point.gameObject.activeSelf);
        h.transform.position = new Vector3(0, -10, 0);
        Host.Frames(1);
        Assert.Equal(new Vector3(10, 0, 0), h.transform.position);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void The_player_buttons_attack_and_call_the_mount_back()
    {
        MyPlayer p = null;
        ETCButton stone = null;
        Host.Build(() =>
        {
            // The mount starts at (30, 0, 0), so CallMount is seen moving it to the hero at the
            // origin.
            Level().car = Add<BoxCollider>("car", 30, 0).gameObject;
            p = Add<MyPlayer>("hero", 0, 0, typeof(Animator));
            stone = Add<ETCButton>("stone", 0, 0);
            // The Stone-tagged button is the one the call-back is expected to switch off for 1.6
            // seconds.
            stone.tag = "Stone";
        });
        Host.Frames(1);
        ETCInput.Press("Shoot");
        // atk is expected for one frame; on the next frame atka is set and atk cleared.
        Host.Frames(1);
        Assert.True(p.meca.GetBool("atk"));
        Host.Frames(1);
        Assert.True(p.meca.GetBool("atka"));
        Assert.False(p.meca.GetBool("atk"));

        ETCInput.Press("CallMount");
        Host.Frames(2);
        Assert.Equal(Vector3.zero, easy.me.car.transform.position);
        Assert.Equal(1, Sonman.me.boost.playCount);
        Assert.False(stone.activated);
        Host.Seconds(1.6f);
        Assert.True(stone.activated);
        Assert.Empty(Host.Errors);
    }
}
