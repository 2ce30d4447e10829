/*
 * Tests the Escape pause in Level1, and its refusal in the menu or after a finished match.
 * Fighter, Sounds and Click are shared with MatchTests. Level builds manage in Ffa and the Menu
 * and Level1 scenes, with a Perso and, by default, an easy match, then opens Level1. Escape
 * presses the key and waits two frames for the pause to appear or go.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PauseTests : Play
{
    manage m;
    Perso perso;
    easy match;

    // A fighter as a level or manage's roster holds it, and the persistent Sonman with a slot for each sound.
    internal static GameObject Fighter(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<CharacterController>();
        go.AddComponent<Animator>();
        go.AddComponent<Perso>();
        return go;
    }
    internal static void Sounds()
    {
        // One entry per Sonnore value up to ok, so each of those sound indexes has a slot.
        Make<Sonman>("Sonman", x => { for (int i = 0; i <= (int)Sonnore.ok; i++) x.All.Add(new Sonman.all_son { son = new List<AudioSource>() }); });
    }
    /// <summary>
    /// Finds the button by its object name, as used for Continue and Quit.
    /// </summary>
    internal static void Click(string button) { GameObject.Find(button).GetComponent<Button>().onClick.Invoke(); }

    void Level(bool withEasy = true)
    {
        m = Make<manage>("manage", x => { x.opt_mode = Mode_de_jeu.Ffa; x.lvl = new[] { 0 }; });
        Sounds();
        Host.Scene("Menu", () => { });
        Host.Scene("Level1", () => { perso = Fighter("Perso").GetComponent<Perso>(); if (withEasy) match = new GameObject("easy").AddComponent<easy>(); });
        Host.Open("Level1");
        Host.Frames(2);
    }

    void Escape() { Host.Press(KeyCode.Escape); Host.Frames(2); }

    [Fact]
    public void Escape_pauses_the_level_and_Continue_resumes_it()
    {
        Level();
        Escape();
        Assert.NotNull(Object.FindObjectOfType<Pause>());
        Assert.Equal(0f, Time.timeScale);
        // Pausing sets timeScale to 0 and disables the player's Perso. Continue removes the Pause
        // and restores both.
        Assert.False(perso.enabled);
        Click("Continue");
        Host.Frames(2);
        Assert.Null(Object.FindObjectOfType<Pause>());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(perso.enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void In_a_level_without_easy_Escape_again_removes_the_pause_and_a_lost_controller_is_told()
    {
        Level(false);
        // With we_lost_controler set, the pause shows info_We_Lost_Control. Without easy, a second
        // Escape closes the pause and restores time and the Perso.
        m.we_lost_controler = true;
        Escape();
        Assert.True(GameObject.Find("info_We_Lost_Control").activeInHierarchy);
        Escape();
        Assert.Null(Object.FindObjectOfType<Pause>());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(perso.enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Quit_goes_to_the_menu_where_pausing_is_refused()
    {
        Level();
        Escape();
        Click("Quit");
        Host.Frames(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(m.isMenu);
        Escape();
        Assert.Null(Object.FindObjectOfType<Pause>());
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Back_from_the_menu_that_holds_manage_one_Escape_still_pauses_the_level()
    {
        Sounds();
        Host.Scene("Menu", () => new GameObject("manage").AddComponent<manage>());
        Host.Scene("Level1", () => { });
        // Each opening of Menu builds a manage, yet only one may remain, and Escape must still
        // pause Level1 afterwards.
        foreach (var scene in new[] { "Menu", "Level1", "Menu", "Level1" }) { Host.Open(scene); Host.Frames(1); }
        Assert.Single(Object.FindObjectsOfType<manage>());
        Escape();
        Assert.NotNull(Object.FindObjectOfType<Pause>());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void No_pause_once_the_match_is_finished()
    {
        Level();
        // Once the match is finished, Escape must open no pause and leave time running.
        match.Finish();
        Escape();
        Assert.Null(Object.FindObjectOfType<Pause>());
        Assert.Equal(1f, Time.timeScale);
    }
}
