/*
 * Checks wave spawning in `Level` and the `moba` mode, which buys units per side, scores kills,
 * summons bosses and ends the match. `Prefab` builds objects under `Host.Assets()` for these
 * components to clone, and `Bots` counts the live `bot` components. Each test builds its own
 * `manage`, arena and named scene markers, then advances host time and asserts on counts, names,
 * money and flags.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class WavesTests : Play
{
    static GameObject Prefab(string name, System.Action<GameObject> add)
    {
        using (Host.Assets())
        {
            var go = new GameObject(name);
            add(go);
            return go;
        }
    }

    static bot[] Bots() { return Object.FindObjectsOfType<bot>(); }

    [Fact]
    public void Level_spawns_each_wave_once_the_last_is_gone_then_the_boss_and_stops()
    {
        // `inlevel` 4 is added to the boss's life, giving the expected 5 + 4.
        Make<manage>("manage", m => m.inlevel = 4);
        var spawn = Prefab("Spawn", g => { });
        var zombie = Prefab("Zombie", g => g.AddComponent<bot>());
        var chief = Prefab("Chief", g => g.AddComponent<bot>());
        var level = Make<Level>("Level", l => l.lvl = new List<Level.niveau>
        {
            new Level.niveau { spawn = spawn, obj = zombie, life = 1, count = 0 },
            new Level.niveau { spawn = spawn, obj = zombie, life = 3, count = 2 },
            new Level.niveau { spawn = spawn, obj = chief, life = 5, boss = true },
        });

        // After 2.1 s the spawned wave has the life 3 of the second entry, and its `count` of 2
        // yields three bots with `iam` 0, 1 and 2.
        Host.Seconds(2.1f);
        var wave = Bots();
        Assert.Equal(new[] { 0, 1, 2 }, wave.Select(b => b.iam).OrderBy(i => i));
        Assert.All(wave, b => Assert.Equal(3, b.life));
        Assert.All(wave, b => Assert.Equal("Spawn(Clone)", b.follow.name));
        // No new wave arrives while the current one is still alive.
        Host.Seconds(2);
        Assert.Equal(3, Bots().Length);

        foreach (var b in wave) Object.Destroy(b.gameObject);
        // Once all three are destroyed, the next entry, the boss, spawns within 1.1 s.
        Host.Seconds(1.1f);
        var boss = Assert.Single(Bots());
        Assert.True(boss.boss);
        Assert.Equal(5 + 4, boss.life);

        Object.Destroy(boss.gameObject);
        Host.Seconds(2);
        Assert.Empty(Bots());
        // After the boss is gone nothing more spawns, and `level.count` stays at 2.
        Assert.Equal(2, level.count);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Moba_buys_units_with_each_sides_money_attacks_through_the_global_event_and_ends_at_60_s_by_count()
    {
        Make<manage>("manage");
        var arena = Make<easy>("easy", e => e.create_car = e.create_player = e.create_boss = Tagg.erase);
        Make<Transform>("PLAYER");
        Make<Transform>("FLAG BOSS", t => t.position = new Vector3(0, 0, 1));
        Make<Transform>("Respawn", t => t.tag = "Respawn");
        Make<Transform>("Finish", t => { t.tag = "Finish"; t.position = new Vector3(0, 0, 1); });
        var unit = Prefab("Unit", g => { g.AddComponent<NavMeshAgent>(); g.AddComponent<Mobu>(); });
        var arrow = Prefab("Arrow", g => g.AddComponent<ggrenade>());
        // `Count_Unit` 2, with 20 money per side, is the setup for the asserted buy: team 0 gets
        // two units and spends all its money, while team 1 gets one unit and keeps 9.
        var battle = Make<moba>("moba", m =>
        {
            m.Count_Unit = 2;
            m.grenadier = arrow;
            m.team = new List<moba.Team>
            {
                new moba.Team { money = 20, unit = new List<GameObject> { unit }, all = new List<GameObject>(), txt_score = new GameObject("score0").AddComponent<Text>() },
                new moba.Team { money = 20, unit = new List<GameObject> { unit }, all = new List<GameObject>(), txt_score = new GameObject("score1").AddComponent<Text>() },
            };
        });

        Host.Seconds(0.6f);
        var pla = battle.team[0].all;
        var bots = battle.team[1].all;
        Assert.Equal(2, pla.Count);
        // Team 0's units are named "pla" on layer 8; team 1's are named "bot" on layer 9.
        Assert.All(pla, u => { Assert.Equal("pla", u.name); Assert.Equal(8, u.layer); Assert.Equal(0, u.GetComponent<Mobu>().team); });
        var bot = Assert.Single(bots);
        Assert.Equal("bot", bot.name);
        Assert.Equal(9, bot.layer);
        Assert.Equal(1, bot.GetComponent<Mobu>().team);
        Assert.Equal(0, battle.team[0].money);
        Assert.Equal(9, battle.team[1].money);

        pla[0].GetComponent<Mobu>().Target_close = bot.transform;
        // `bot_play` is the global attack event. With a target set, team 0's unit kills the bot,
        // which raises both the team score and the arena score to 1.
        battle.bot_play();
        Assert.True(bot.GetComponent<Mobu>().isdead);
        Assert.Equal(1, battle.team[0].score);
        Assert.Equal(1, arena.score);
        // The score label updates one frame later.
        Host.Frames(1);
        Assert.Equal("1", battle.team[0].txt_score.text);

        // At 0.6 + 58.8 = 59.4 s the match is still running; at 61.2 s it has ended. Team 0 leads
        // on count, so it wins.
        Host.Seconds(58.8f);
        Assert.False(arena.isfinish);
        Assert.Empty(Host.Errors);
        Host.Seconds(1.8f);
        Assert.True(arena.isfinish);
        Assert.True(arena.youwin);
    }

    [Fact]
    public void Moba_summons_the_players_boss_lights_its_slot_again_once_it_is_gone_and_a_side_without_units_loses()
    {
        Make<manage>("manage");
        var arena = Make<easy>("easy", e => e.create_car = e.create_player = e.create_boss = Tagg.erase);
        Make<Transform>("PLAYER");
        Make<Transform>("FLAG BOSS");
        Make<Transform>("Respawn", t => t.tag = "Respawn");
        var unit = Prefab("Unit", g => { });
        var chief = Prefab("Chief", g => { });
        var slot = Make<ChangeLook>("slot", c => c.gameObject.AddComponent<Image>());
        var battle = Make<moba>("moba", m =>
        {
            m.Count_Unit = 1;
            // Index 1 of `obj` and `change` is the boss that `invoque_boss(1)` uses; index 0 is
            // left null.
            m.obj = new List<GameObject> { null, chief };
            m.change = new ChangeLook[] { null, slot };
            m.boss_life = new GameObject[2];
            m.team = new List<moba.Team>
            {
                new moba.Team { money = 10, unit = new List<GameObject> { unit }, all = new List<GameObject>(), txt_score = new GameObject("score0").AddComponent<Text>() },
                new moba.Team { money = 0, unit = new List<GameObject> { unit }, all = new List<GameObject>(), txt_score = new GameObject("score1").AddComponent<Text>() },
            };
        });
        Host.Seconds(0.6f);

        battle.invoque_boss(1);
        var boss = battle.boss_life[1];
        Assert.Equal("Chief(Clone)", boss.name);
        // The summoned boss joins team 0's list after its bought unit.
        Assert.Equal(new[] { "pla", "Chief(Clone)" }, battle.team[0].all.Select(u => u.name));
        // While the boss is alive, `BossDead` dims the slot to half alpha. After the boss is
        // destroyed and a frame has passed, the slot returns to full alpha.
        battle.BossDead();
        Assert.Equal(0.5f, slot.GetComponent<Image>().color.a);
        Object.Destroy(boss);
        Host.Frames(1);
        battle.BossDead();
        Assert.Equal(1f, slot.GetComponent<Image>().color.a);

        // Team 1 started with no money; `checkend` ends the match and team 0 wins.
        battle.checkend();
        Assert.True(arena.isfinish);
        Assert.True(arena.youwin);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_moba_unit_keeps_one_retarget_loop_through_deaths_and_respawns()
    {
        Make<manage>("manage");
        Make<easy>("easy", e => e.create_car = e.create_player = e.create_boss = Tagg.erase);
        var goal = Make<Transform>("goal");
        var foe = Make<Transform>("foe").gameObject;
        Make<moba>("moba", m =>
        {
            // The `moba` is disabled, so it never buys units; it only supplies the teams, giving a
            // foe to target and a goal.
            m.enabled = false;
            m.team = new List<moba.Team> { new moba.Team { all = new List<GameObject> { foe } }, new moba.Team { goal = goal } };
        });
        var unit = Make<Mobu>("bot", u => { u.gameObject.AddComponent<NavMeshAgent>(); u.team = 1; u.Goal = goal; });
        Host.Seconds(1);
        // Five death and respawn cycles, each given 3.1 s, before counting retargets.
        for (int i = 0; i < 5; i++) { unit.Set_Dead(); Host.Seconds(3.1f); }
        int moves = 0;
        var last = unit.nav.destination;
        for (int f = 0; f < 1500; f++)
        {
            Host.Frames(1);
            if (unit.nav.destination != last) { moves++; last = unit.nav.destination; }
        }
        // Destination changes over 1500 frames must stay between 5 and 11, so repeated respawns
        // must not add extra retarget loops.
        Assert.InRange(moves, 5, 11);
        Assert.Empty(Host.Errors);
    }
}
