/*
 * Tests for the ball-game scripts, each built on the Play host: football with goals and keepers, a
 * disc throw and volleyball. Match builds a pitch with two teams and their players, then lets two
 * seconds pass so they take their places. The game and ball fields are set by Match or by a test's
 * own build. Touch stands for the ball touching something, sent as the ball's OnTriggerEnter. Near
 * compares vectors within 0.001.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BallGamesTests : Play
{
    sport game;
    Ballon ball;

    static GameObject Go(string name, float x, float z, params System.Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    // The ground holds the ball: no gravity.
    static Ballon Ball(float x, float z)
    {
        var b = Go("ball", x, z, typeof(Rigidbody), typeof(SphereCollider), typeof(Ballon));
        b.GetComponent<Rigidbody>().useGravity = false;
        return b.GetComponent<Ballon>();
    }

    static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

    // A pitch: team 0 starts at the Respawn point (-5,0,0) and shoots at "Team1" (x 20), team 1 at "Team2" (x -20).
    Basic_anim[] Match(params (int team, bool bot, float x, float z)[] players)
    {
        var made = new List<Basic_anim>();
        Host.Build(() =>
        {
            var e = Go("easy", 0, 0, typeof(easy)).GetComponent<easy>();
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            // Respawn at (-5, 0, 0) is where team 0's players are expected at the start and after
            // each goal.
            Go("r", -5, 0).tag = "Respawn";
            Go("f", 5, 0).tag = "Finish";
            ball = Ball(0, 0);
            game = Go("sport", 0, 0, typeof(AudioSource), typeof(sport)).GetComponent<sport>();
            game.Select = new GameObject();
            game.SelectBall = new GameObject();
            game.son_shoot = game.son_but = game.GetComponent<AudioSource>();
            game.ball = ball;
            // Each goal is a box-collider object, so Touch can send it to the ball's trigger.
            foreach (var (goal, x) in new[] { ("Team1", 20f), ("Team2", -20f) })
                game.equip.Add(new sport.Team { basic = new List<Basic_anim>(), obj = new List<GameObject>(),
                    txt_score = new GameObject().AddComponent<Text>(), goal = Go(goal, x, 0, typeof(BoxCollider)).transform });
            foreach (var p in players)
            {
                var a = Go("p", p.x, p.z, typeof(SphereCollider), typeof(Basic_anim)).GetComponent<Basic_anim>();
                a.team = p.team;
                a.bot = p.bot;
                made.Add(a);
            }
        });
        // Two seconds let the players take their start positions before the test reads them.
        Host.Seconds(2);
        return made.ToArray();
    }

    void Touch(Component c) { Host.Send(ball.gameObject, "OnTriggerEnter", c.GetComponent<Collider>()); }

    [Fact]
    public void A_shot_into_the_goal_scores_for_the_shooter_resets_the_players_and_the_match_ends_at_45_s()
    {
        var player = Match((0, false, 0, 3), (1, true, 2, 0))[0];
        Near(new Vector3(-5, 0, 0), player.transform.position);
        Touch(player);
        Assert.Same(player, game.controler);
        // From (0, 0, 4), the goal at (20, 0, 0) lies along (20, 0, -4); the shot is expected
        // along that direction at speed 30.
        player.transform.position = new Vector3(0, 0, 4);
        ETCInput.Press("shoot");
        Host.Frames(2);
        Near(new Vector3(20, 0, -4).normalized * 30, ball.GetComponent<Rigidbody>().velocity);
        Assert.Null(game.controler);

        // The ball touching equip[0].goal is expected to score for team 0, the shooter's side, and
        // to put the players and the ball back.
        Touch(game.equip[0].goal);
        Host.Frames(1);
        Assert.Equal("1", game.equip[0].txt_score.text);
        Assert.Equal(0, game.equip[1].score);
        Near(new Vector3(-5, 0, 0), player.transform.position);
        Near(Vector3.zero, ball.transform.position);

        // Match already waited 2 seconds, so 44 seconds in all is not yet the end, and 45 is.
        Host.Seconds(42);
        Assert.False(easy.me.isfinish);
        Host.Seconds(1);
        Assert.True(easy.me.isfinish);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_pass_goes_to_the_nearest_teammate()
    {
        var ps = Match((0, false, 0, 0), (0, true, 0, 0), (0, true, 20, 20), (1, true, 9, 9));
        // The bot placed at (20, 0, 20) has moved during the start, so the pass is judged from the
        // positions reached by then.
        Assert.NotEqual(new Vector3(20, 0, 20), ps[2].transform.position);
        Touch(ps[0]);
        ETCInput.Press("pass");
        Host.Frames(2);
        // A pass leaves at speed 15 along +x, half the 30 of a shot.
        Near(new Vector3(15, 0, 0), ball.GetComponent<Rigidbody>().velocity);
        Assert.Null(game.controler);
        Assert.Empty(Host.Errors);
    }

    static FootBall_Gardien Keeper(float x, int team, float yaw)
    {
        var k = Go("keeper", x, 0, typeof(Rigidbody), typeof(BoxCollider), typeof(Animator), typeof(FootBall_Gardien));
        k.GetComponent<Rigidbody>().useGravity = false;
        // Yaw -90 faces the home keeper toward -x, and yaw 90 faces the away keeper toward +x.
        k.transform.rotation = Quaternion.Euler(0, yaw, 0);
        k.GetComponent<FootBall_Gardien>().int_team = team;
        return k.GetComponent<FootBall_Gardien>();
    }

    [Fact]
    public void A_keeper_follows_the_ball_across_its_goal_kicks_a_loose_ball_out_and_the_other_keeper_dives()
    {
        FootBall_Gardien home = null, away = null;
        Host.Build(() =>
        {
            Go("team", 0, 0, typeof(FootBall_Team));
            ball = Ball(0, 8);
            home = Keeper(18, 0, -90);
            away = Keeper(-18, 1, 90);
        });
        Host.Frames(2);
        // With the ball at z 8, the home keeper's target z is expected at 4.5, not 8.
        Assert.Equal(4.5f, home.Target.position.z);

        Touch(home);
        Assert.Equal(foot.Goalkick, home.ff);
        Host.Seconds(0.7f);
        Assert.Equal(foot.Runne, home.ff);
        // The kick leaves along the home keeper's facing, -x, at speed 30.
        Near(new Vector3(-30, 0, 0), ball.GetComponent<Rigidbody>().velocity);
        Assert.Same(home, Object.FindObjectOfType<FootBall_Team>().WhoPlay);
        Assert.True(away.Ontime);
        Assert.True(away.meca.GetCurrentAnimatorStateInfo(0).IsName("CheerJump"));
        Host.Seconds(0.3f);
        Assert.Equal(-2f, away.Target.position.x);
        Assert.Empty(Host.Errors);
    }

    static DiskPlayer Disk(float x)
    {
        var p = Go("disk", x, 0, typeof(DiskPlayer)).GetComponent<DiskPlayer>();
        // Yaw 90 faces +x, so the hand one unit further along x is in front of the player.
        p.transform.rotation = Quaternion.Euler(0, 90, 0);
        p.follower = Go("hand", x + 1, 0).transform;
        return p;
    }

    [Fact]
    public void A_disc_player_takes_the_disc_and_throws_it_along_the_drawn_path_to_the_other_player()
    {
        DiskPlayer thrower = null, catcher = null;
        LineRenderer line = null;
        Host.Build(() =>
        {
            ball = Ball(0, 0);
            thrower = Disk(0);
            catcher = Disk(10);
            thrower.botTarget = catcher.transform;
            var path = Go("path", 0, 0, typeof(LineRenderer), typeof(Calcul_trajectoire)).GetComponent<Calcul_trajectoire>();
            path.ball = ball;
            path.Strength = 10;
            line = path.sightLine = path.GetComponent<LineRenderer>();
        });
        Host.Frames(1);
        Assert.Same(thrower.follower.gameObject, ball.follow);
        // The click is expected to start the throw toward botTarget, the catcher.
        Host.Click(Vector3.zero);
        Host.Seconds(2);
        Assert.Same(catcher.follower.gameObject, ball.follow);
        Assert.Equal(19, line.positionCount);
        Near(new Vector3(19, 0, 0), line.GetPosition(18));
        Assert.Empty(Host.Errors);
    }

    VolleyPlayer Volley(float x, int team, bool bot)
    {
        var v = Go("v" + team, x, 0, typeof(BoxCollider), typeof(Animator), typeof(VolleyPlayer)).GetComponent<VolleyPlayer>();
        v.team = team;
        v.iambot = bot;
        return v;
    }

    [Fact]
    public void A_serve_lands_in_the_other_zone_the_player_reaching_it_plays_and_a_ball_down_resets_the_players()
    {
        VolleyTeam vt = null;
        VolleyPlayer server = null, receiver = null;
        Host.Build(() =>
        {
            ball = Ball(-6, 0);
            ball.boost = 5;
            vt = Go("volley", 0, 0, typeof(VolleyTeam)).GetComponent<VolleyTeam>();
            vt.Pos = Go("Pos", 0, 0).transform;
            vt.WhoPlay = server = Volley(-6, 0, true);
            receiver = Volley(6, 1, true);
            vt.tt = new VolleyTeam.team[2];
            foreach (var (x, v, i) in new[] { (-6f, server, 0), (6f, receiver, 1) })
            {
                // Each zone is an 8 by 2 by 8 box centred on a player: x from -10 to -2 for the
                // server, 2 to 10 for the receiver, z from -4 to 4.
                vt.tt[i] = new VolleyTeam.team { obj = new[] { v.gameObject }, Zone = Go("zone", x, 0, typeof(BoxCollider)).GetComponent<Collider>() };
                ((BoxCollider)vt.tt[i].Zone).size = new Vector3(8, 2, 8);
            }
        });
        // After 1.5 seconds, the bot server is expected in its start state, with the ball moving
        // right and up toward a landing point in the receiver's zone.
        Host.Seconds(1.5f);
        Assert.True(server.meca.GetCurrentAnimatorStateInfo(0).IsName("start"));
        Assert.True(ball.follower);
        Assert.True(vt.tt[1].Zone.bounds.Contains(ball.hit_point));
        Assert.True(ball.transform.position.x > -6 && ball.transform.position.y > 0);

        // The receiver touching the ball is expected to take the play and send it back toward a
        // landing point in the server's zone.
        Touch(receiver);
        Assert.Same(receiver, vt.WhoPlay);
        Assert.True(vt.tt[0].Zone.bounds.Contains(ball.hit_point));
        Host.Frames(10);
        Assert.Equal(ball.hit_point, server.Target.position);
        Assert.NotEqual(server.start_pos, server.transform.position);

        // Four more seconds bring the ball down: it is no longer followed, the team is not ready
        // and the server is back at start_pos.
        Host.Seconds(4);
        Assert.False(ball.follower);
        Assert.False(vt.ready);
        Assert.Equal(server.start_pos, server.transform.position);
        Assert.Empty(Host.Errors);
    }
}
