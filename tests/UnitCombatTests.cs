/*
 * Builds a one-player arena in code and checks the combat path from skill use to damage, death,
 * score and the info panel. `World` creates the shared scene: a `manage`, a `Sonman`, an `easy`
 * arena with two empty teams, and a player `info` whose skill, panel and weapon come from objects
 * made under `Host.Assets()`. `Unit`, `Bot` and `Child` build the other objects. `Visit` stands in
 * for the engine by calling an animator state's enter, update and exit hooks. Each test calls
 * `World` before adding its own bots, then lets the host run a few frames before it acts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnitCombatTests : Play
{
    easy arena;
    info player;

    // easy with its two teams, manage, Sonman, and the player: info, PlayerSkill (one slot), Animator with a RightHand,
    // its skill prefab (a melee Skill in slot atk) and its panel prefab (InfoCanvas).
    void World()
    {
        // These three objects are made inside the `Host.Assets()` scope and are then handed to the
        // player and to `manage` as prefabs.
        GameObject skill, panel, sword;
        using (Host.Assets())
        {
            skill = new GameObject("Punch");
            var s = skill.AddComponent<Skill>();
            s.setup = Setup_Skill.atk;
            s.atk = true;
            panel = new GameObject("Panel");
            var ic = panel.AddComponent<InfoCanvas>();
            ic.sell = Child<Button>(panel, "sell");
            ic.upgrade = Child<Button>(panel, "upgrade");
            ic.txt_lvl = Child<Text>(panel, "lvl");
            sword = new GameObject("Sword");
        }
        // The sword is the first entry of `manage.weapon`; with `create_weapon` set, a clone of it
        // is expected under the player's RightHand.
        Make<manage>("manage", m => m.weapon = new List<manage.Stuff> { new manage.Stuff { iam = sword } });
        Make<Sonman>("Sonman", m => { m.son_bonus = Child<AudioSource>(null, "bonus"); m.son_best = Child<AudioSource>(null, "best"); });
        arena = Make<easy>("easy", e =>
        {
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            // Both teams start with empty unit lists; test 1 expects `all_info` to hold the player
            // and then the bot in that order.
            e.team = new List<easy.Team> { new easy.Team { unit = new List<GameObject>() }, new easy.Team { unit = new List<GameObject>() } };
        });
        player = Unit("Perso", 0, Vector3.zero, i =>
        {
            // Critical chance is 0, so every hit deals exactly `atk`, which is 10 here. The
            // assertions depend on that.
            i.stat.atk = 10; i.stat.speed_atk = 1; i.stat.critique = 0; i.stat.life = 300;
            i.Skill = skill; i.Canvas = panel; i.create_weapon = true;
            // The one-slot list with a `null` entry is the slot that `do_Skill(0)` fills or uses.
            i.gameObject.AddComponent<PlayerSkill>().skill = new List<Skill> { null };
            i.gameObject.AddComponent<Animator>();
            Child<Transform>(i.gameObject, "RightHand");
        });
        // The same GameObject is stored as both `player` and `iam`.
        arena.player = arena.iam = player.gameObject;
        arena.scriptplayer = player;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // Every GameObject already has a Transform, and adding a second one fails, so an existing
        // component is reused before adding one.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static info Unit(string name, int team, Vector3 at, System.Action<info> set)
    {
        return Make<info>(name, i => { i.team = team; i.transform.position = at; set(i); });
    }

    static info Bot(string name, Vector3 at, int life)
    {
        // Bots always go on team 1, facing the player's team 0.
        return Unit(name, 1, at, i => { i.bot = true; i.see_txt = true; i.stat.life = life; });
    }

    // One visit of the animator to its attack state, the host calling the state's behaviour as the engine does.
    static void Visit(Animator a, StateMachineBehaviour b)
    {
        a.Play("atk", 0, 0);
        b.OnStateEnter(a, a.GetCurrentAnimatorStateInfo(0), 0);
        // Thirty frames of updates give the state time to reach its `after` point before exit.
        for (int f = 0; f < 30; f++)
        {
            Host.Frames(1);
            b.OnStateUpdate(a, a.GetCurrentAnimatorStateInfo(0), 0);
        }
        b.OnStateExit(a, a.GetCurrentAnimatorStateInfo(0), 0);
    }

    [Fact]
    public void Attack_state_skill_hurts_the_bot_in_front_shows_the_damage_and_kills_it_then_the_panel_upgrades()
    {
        World();
        var bot = Bot("bot", new Vector3(0, 0, 2), 20);
        Host.Frames(3);
        Assert.Equal(new[] { player, bot }, arena.all_info);
        // The weapon clone is the first child of RightHand.
        Assert.Equal("Sword(Clone)", player.transform.Find("RightHand").GetChild(0).name);

        var meca = player.GetComponent<Animator>();
        var state = ScriptableObject.CreateInstance<MecaSkill>();
        // `rskill` matches the skill prefab's `Setup_Skill.atk`, so the state triggers that skill.
        state.rskill = Setup_Skill.atk; state.after = 0.25f; state.set_false = "";
        Visit(meca, state);
        // One visit deals one hit of 10, taking the bot from 20 to 10.
        Assert.Equal(10, bot.stat.life);
        // The damage popup text has a trailing space.
        Assert.Equal("10 ", Object.FindObjectOfType<txtdmg>().GetComponentInChildren<Text>().text);

        Visit(meca, state);
        // A second visit brings life from 10 to 0.
        Assert.True(bot.dead);
        // The score is expected to land between 20 + 250 and 20 + 499.
        Assert.InRange(arena.score, 20 + 250, 20 + 499);
        // Unity's overloaded `==` reports a destroyed object as null, so this checks that the bot
        // was removed.
        Assert.True(bot == null);
        Assert.Equal(new[] { player }, arena.all_info);

        var panel = player.GetComponentInChildren<InfoCanvas>();
        manage.me.money = 0;
        // With no money, the upgrade does nothing and the level stays 0.
        panel.upgrade.onClick.Invoke();
        Assert.Equal(0, player.lvl);
        manage.me.money = 1;
        panel.upgrade.onClick.Invoke();
        Host.Frames(1);
        // The upgrade spends the single coin, and the panel shows level 1.
        Assert.Equal(0, manage.me.money);
        Assert.Equal("1", panel.txt_lvl.text);
        // Selling destroys the player itself.
        panel.sell.onClick.Invoke();
        Host.Frames(1);
        Assert.True(player == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_unit_behind_is_not_hit_and_a_second_hit_within_invulnerability_is_ignored()
    {
        World();
        var front = Bot("front", new Vector3(0, 0, 2), 100);
        var behind = Bot("behind", new Vector3(0, 0, -2), 100);
        Host.Frames(3);
        var skills = player.GetComponent<PlayerSkill>();
        skills.do_Skill(0);
        // Without waiting, the second call falls inside the target's invulnerability window and
        // deals no damage. The bot behind the player is never hit.
        skills.do_Skill(0);
        Assert.Equal(90, front.stat.life);
        Assert.Equal(100, behind.stat.life);
        // After 0.2 s the window has passed, so the next hit lands: 90 becomes 80.
        Host.Seconds(0.2f);
        skills.do_Skill(0);
        Assert.Equal(80, front.stat.life);
    }

    [Fact]
    public void An_attacker_with_a_damage_multiplier_hits_that_many_times_harder()
    {
        World();
        player.fast = player.gameObject.AddComponent<zmeca>();
        // A multiplier of 2 turns `atk` 10 into 20 damage: 100 becomes 80.
        player.fast.Dmg_Multiplier = 2;
        var front = Bot("front", new Vector3(0, 0, 2), 100);
        Host.Frames(3);
        player.GetComponent<PlayerSkill>().do_Skill(0);
        Assert.Equal(80, front.stat.life);
    }

    [Fact]
    public void The_boss_takes_its_life_and_attack_from_the_players_and_its_kill_wins_and_raises_ilvl()
    {
        World();
        var boss = Unit("Boss", 1, new Vector3(0, 0, 2), i => { i.bot = i.boss = i.dosetup = true; });
        Host.Frames(3);
        // The boss's life is expected to be 510, built from the player's values.
        Assert.Equal(10 * 50 + 10 * 1, boss.stat.max_life);
        // The boss's attack is expected to be 5, using integer division: 300 / 75 = 4, plus 1.
        Assert.Equal(300 / 75 + 1, boss.stat.atk);
        var skills = player.GetComponent<PlayerSkill>();
        // Fifty hits of 10, each 0.2 s apart so none falls inside invulnerability, take 500 off
        // 510.
        for (int hit = 0; hit < 50; hit++) { skills.do_Skill(0); Host.Seconds(0.2f); }
        Assert.Equal(10, boss.stat.life);
        skills.do_Skill(0);
        Assert.True(boss.dead);
        Assert.True(arena.youwin);
        // Killing the boss wins the arena and raises `manage.me.ilvl` from 0 to 1.
        Assert.Equal(1, manage.me.ilvl);
        Assert.InRange(arena.score, 510 + 250 + 2500, 510 + 499 + 4999);
    }
}
