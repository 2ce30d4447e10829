/*
 * Tests combat between Perso characters made with the PersoTests helpers: Level sets up a level
 * and Character places a Perso. Boss makes a character, registers it as easy.me.boss and passes a
 * respawn delay to its On_dead. The tests call takedmg directly and step time through Host. They
 * check life, the damage and kill counters in stat and manage.me.HautFait, death, respawn and the
 * win flags. The bot tests let the AI run on its own to check targeting and grenade hits.
 */
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
    /// <summary>
    /// respawn_after is copied into On_dead.respawn_after as given; the tests use the default and
    /// 0.
    /// </summary>
    static Perso Boss(float respawn_after = -1)
    {
        var boss = PersoTests.Character("Boss", new Vector3(0, 0, 3), 0, true, true);
        boss.On_dead.respawn_after = respawn_after;
        // As easy.me.boss, killing this character is expected to end the match in a win.
        Host.Build(() => easy.me.boss = boss.gameObject);
        return boss;
    }

    [Fact]
    public void The_player_hurts_the_boss_and_a_killed_perso_revives_at_a_respawn_point()
    {
        var respawn = PersoTests.Level(Mode_difficity.Normal);
        var player = PersoTests.Character("Perso", Vector3.zero);
        player.stat.atk = 10;
        var boss = Boss();
        Host.Frames(1);
        // These are the boss's expected starting values after one frame.
        Assert.Equal(new[] { 1500f, 3, 4, 1 }, new[] { boss.stat.life, boss.stat.atk, boss.iam, boss.team });

        // Three hits 0.1 s apart each count, so 3 × 10 = 30 damage and 1500 - 30 = 1470 life. The
        // same 30 shows in all three counters.
        for (int i = 0; i < 3; i++) { boss.takedmg(player, 0); Host.Seconds(0.1f); }
        Assert.Equal(1470, boss.stat.life);
        Assert.Equal(30, player.stat.count_done_dmg);
        Assert.Equal(30, boss.stat.count_take_dmg);
        Assert.Equal(30, manage.me.HautFait.dmg);

        var other = PersoTests.Character("Other", new Vector3(5, 0, 0));
        other.stat.life = 5;
        other.On_dead.respawn_after = 1;
        GameObject armor = null;
        // The armor child carries its own OnDead, and the test expects it to gain a Rigidbody when
        // its owner dies.
        Host.Build(() => { armor = new GameObject("armor"); armor.AddComponent<OnDead>(); armor.transform.SetParent(other.transform); });
        Host.Frames(1);
        // 5 life against 10 attack, so one hit kills. Killing a character that is not the boss
        // does not set youwin.
        other.takedmg(player, 0);
        Assert.True(other.stat.dead);
        Assert.Equal(1, other.stat.count_dead);
        Assert.Equal(1, player.stat.count_kill);
        Assert.NotNull(armor.GetComponent<Rigidbody>());
        Assert.False(easy.me.youwin);

        // respawn_after is 1, so after 1.1 s the character is expected back with 90 life, within
        // 0.2 of the respawn point.
        Host.Seconds(1.1f);
        Assert.False(other.stat.dead);
        Assert.Equal(90, other.stat.life);
        Assert.InRange(Vector3.Distance(respawn.transform.position, other.transform.position), 0, 0.2f);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Two_hits_in_a_frame_count_once_the_boss_kill_wins_and_later_hits_change_nothing()
    {
        PersoTests.Level(Mode_difficity.Normal);
        var player = PersoTests.Character("Perso", Vector3.zero);
        player.stat.atk = 10;
        var boss = Boss(0);
        Host.Frames(1);
        // Two hits in the same frame count once: 1500 - 10 = 1490.
        boss.takedmg(player, 0);
        boss.takedmg(player, 0);
        Assert.Equal(1490, boss.stat.life);

        boss.stat.life = 5;
        // One frame passes so the killing hit does not fall in the same frame as the earlier ones.
        Host.Frames(1);
        boss.takedmg(player, 0);
        Assert.Equal(1, manage.me.HautFait.bosskill);
        Assert.Equal(1, manage.me.HautFait.kill);
        Assert.True(easy.me.youwin && easy.me.isfinish);
        Assert.False(boss.gameObject.activeSelf);

        // Once the match is finished, a hit on the player is expected to change neither its life
        // nor its damage counter.
        player.takedmg(boss, 0);
        Assert.Equal(100, player.stat.life);
        Assert.Equal(0, player.stat.count_take_dmg);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_bot_targets_the_other_team_and_its_grenades_hurt_the_player()
    {
        PersoTests.Level();
        GameObject grenade;
        using (Host.Assets())
        {
            grenade = new GameObject("grenade", typeof(SphereCollider), typeof(Rigidbody), typeof(Greenade));
            grenade.GetComponent<Greenade>().after = 0.3f;
        }
        // The fixed seed makes the bot's random choices repeat on every run.
        Random.InitState(1);
        var player = PersoTests.Character("Perso", Vector3.zero);
        var bot = PersoTests.Character("Bot", new Vector3(0, 0, 3), 1, true);
        // The bot starts 3 units along z, facing back toward the player at the origin.
        bot.transform.rotation = Quaternion.LookRotation(Vector3.back);
        bot.drop.obj = grenade;
        Host.Seconds(5);
        Assert.Same(player.transform, bot.target);
        Assert.True(player.stat.life < 100);
        Assert.Same(bot, player.last_perso_hit);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void An_unarmed_bot_keeps_to_the_bonus_it_chose()
    {
        PersoTests.Level();
        Host.Build(() =>
        {
            // The two bonuses sit at x 10 and -10, the same distance from the bot, so either may
            // be chosen. The test only checks that the bot keeps its first choice for 50 frames.
            foreach (var x in new[] { 10, -10 }) new GameObject("bonus", typeof(BoxCollider), typeof(Bonus)).transform.position = new Vector3(x, 0, 0);
        });
        var bot = PersoTests.Character("Bot", Vector3.zero, 1, true);
        Host.Frames(2);
        var first = bot.target;
        Assert.NotNull(first.GetComponent<Bonus>());
        for (int i = 0; i < 50; i++) { Host.Frames(1); Assert.Same(first, bot.target); }
        Assert.Empty(Host.Errors);
    }
}
