/*
 * Plays Level1 matches run by easy, from spawn to the end screen. Level builds a tagged hero
 * prefab and a manage holding an Ffa roster, scores 0 and 50, and Xp 900. It also builds the sound
 * manager and the Menu and Level1 scenes, then opens Level1, where the create_ fields point easy
 * at the objects tagged Respawn and Finish. Tests end the match by timer, by EndCheck or by
 * killing the boss. They then check the ending screen, manage's rewards, the saved scores and
 * where Quit leads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MatchTests : Play
{
    manage m;
    easy match;

    void Level(System.Action more = null)
    {
        GameObject hero;
        // Built among the assets and tagged Player so it serves as the roster's fighter. The
        // instance in the level is expected to be named Perso.
        using (Host.Assets()) (hero = PauseTests.Fighter("Hero")).tag = "Player";
        m = Make<manage>("manage", x =>
        {
            x.opt_mode = Mode_de_jeu.Ffa;
            x.perso = new List<manage.Stuff> { new manage.Stuff { igot = true, iam = hero } };
            // Scores per level. Index 1, Level1's best, starts at 50, and inlevel 1 selects it.
            x.lvl = new[] { 0, 50 };
            x.inlevel = 1;
            x.Xp = 900;
        });
        PauseTests.Sounds();
        Host.Scene("Menu", () => { });
        Host.Scene("Level1", () =>
        {
            new GameObject("spawn").tag = "Respawn";
            new GameObject("boss spawn").tag = "Finish";
            match = new GameObject("easy").AddComponent<easy>();
            match.create_car = Tagg.erase;
            match.create_player = Tagg.Respawn;
            match.create_boss = Tagg.Finish;
            if (more != null) more();
        });
        Host.Open("Level1");
    }

    [Fact]
    public void A_timed_match_ends_on_the_end_screen_with_the_best_saved()
    {
        // invoke_finish 2 makes the match end on its own. With the rock's hit sent at the player,
        // the end screen shows a score of 150. That beats the best of 50, so m.lvl[1] becomes 150
        // and is saved with ES2 under lvl.
        Level(() => match.invoke_finish = 2);
        Host.Seconds(1);
        Assert.True(match.ready);
        Host.Send(Make<hit>("rock").gameObject, "OnCollisionEnter", new Collision(match.player.GetComponent<Collider>(), Vector3.zero));
        Host.Seconds(6);
        Assert.Equal("Perso", match.player.name);
        Assert.True(match.boss.GetComponent<Perso>().boss);
        var end = Object.FindObjectOfType<ending>();
        Assert.Contains("Score : 150", end.txt_info.text);
        Assert.Contains("Best : 50", end.txt_info.text);
        Assert.Equal(150, m.lvl[1]);
        // 900 plus the match's xp reaches at least 1400, with manage.ilvl at 1. A timed end gives
        // no money and no win.
        Assert.True(m.Xp >= 1400);
        Assert.Equal(1, m.ilvl);
        Assert.Equal(0, m.money);
        Assert.Equal(0, m.HautFait.win);
        Assert.Equal(new[] { 0, 150 }, ES2.LoadArray<int>("lvl"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EndCheck_ends_the_match_once_when_the_last_tagged_object_goes()
    {
        GameObject crate = null;
        Level(() =>
        {
            crate = new GameObject("crate") { tag = "Box" };
            // EndCheck is given the Box tag to watch. Destroying the only Box object must finish
            // the match, and a later call to Finish must still leave a single ending screen.
            new GameObject("check").AddComponent<EndCheck>().tag = Tagg.Box;
        });
        Host.Seconds(1);
        Assert.False(match.isfinish);
        Object.Destroy(crate);
        Host.Seconds(0.2f);
        Assert.True(match.isfinish);
        match.Finish();
        Host.Seconds(1);
        Assert.Single(Object.FindObjectsOfType<ending>());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_win_adds_the_rewards_and_Quit_goes_to_the_menu_once_the_xp_is_counted()
    {
        Level();
        Host.Seconds(1);
        // 5000 damage from the player kills the boss, which is a win: money between 100 and 199,
        // 10 wood, 10 stone and one recorded win.
        match.boss.GetComponent<Perso>().takedmg(match.player.GetComponent<Perso>(), 5000);
        Host.Seconds(1.1f);
        // The first Quit must leave the scene as Level1 while the ending still counts xp. A second
        // Quit three seconds later reaches the Menu.
        PauseTests.Click("Quit");
        Host.Seconds(3);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.InRange(m.money, 100, 199);
        Assert.Equal(10, m.wood);
        Assert.Equal(10, m.stone);
        Assert.Equal(1, m.HautFait.win);
        PauseTests.Click("Quit");
        Host.Seconds(3);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void From_999_xp_a_level_is_gained_and_Quit_goes_to_the_menu_also_where_Restart_continues_in_place()
    {
        Level(() => match.invoke_finish = 1);
        // Set after Level so it overrides the 900 given there.
        m.Xp = 999;
        Host.Seconds(5);
        var end = Object.FindObjectOfType<ending>();
        Assert.True(end.ready);
        Assert.Equal(1, m.ilvl);
        // Restart_Level is cleared, so Quit is expected to lead to the Menu.
        end.Restart_Level = false;
        PauseTests.Click("Quit");
        Host.Seconds(3);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void The_level_is_dressed_by_manage_inlevel_at_match_start()
    {
        GameObject[] shown = null, stacked = null;
        Level(() =>
        {
            shown = new[] { new GameObject("a"), new GameObject("b") };
            stacked = new[] { new GameObject("p"), new GameObject("q") };
            var go = new GameObject("level");
            go.AddComponent<HideBylvl>().obj = shown;
            var byLevel = go.AddComponent<Position_by_level>();
            byLevel.obj = stacked;
            byLevel.Y = new Vector2(1, 2);
            var look = go.AddComponent<ambiance>();
            look.onstart = look.use_colfog = look.change_fog = true;
            look.colfog = new[] { Color.red, Color.blue };
            go.AddComponent<Sactive>();
        });
        // Two frames let the level's components read manage.inlevel, which is 1. HideBylvl shows
        // only the object at that index, Position_by_level puts the second stacked object above
        // the first, and ambiance takes fog colour 1, blue.
        Host.Frames(2);
        Assert.False(shown[0].activeSelf);
        Assert.True(shown[1].activeSelf);
        Assert.True(stacked[1].transform.position.y > stacked[0].transform.position.y);
        Assert.Equal(Color.blue, RenderSettings.fogColor);
        Assert.Empty(Host.Errors);
    }
}
