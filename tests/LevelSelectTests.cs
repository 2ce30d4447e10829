/*
 * Tests the level menu. Basics builds manage with three level scene names, the score array, one
 * owned perso, sounds, a main camera and a Menuz. It also registers scenes A, B, C and Arena with
 * Host so each load is counted. Grid adds a hidden template button and returns the four buttons
 * Menuz makes from it, sorted by their numeric names. Tests tap buttons only through Click, then
 * check scores, locks, the H key, paging, loadout choice and the selection frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : Play
{
    manage m;
    Menuz menu;
    /// <summary>
    /// Loads counted per scene name; an empty dictionary means nothing was loaded.
    /// </summary>
    readonly Dictionary<string, int> loads = new Dictionary<string, int>();

    // The Menu scene's managers (manage, Sonman, the main camera) and a Menuz; made inside a Build.
    void Basics(int[] lvl)
    {
        m = new GameObject("manage").AddComponent<manage>();
        m.Next_Level = new[] { "A", "B", "C" };
        m.lvl = lvl;
        m.perso.Add(new manage.Stuff { igot = true });
        ShopTests.Sounds();
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        menu = new GameObject("Menuz").AddComponent<Menuz>();
        // GetValueOrDefault gives 0 on a scene's first load, so the count starts at 1.
        foreach (var n in new[] { "A", "B", "C", "Arena" }) Host.Scene(n, () => loads[n] = loads.GetValueOrDefault(n) + 1);
    }

    // The level grid: Menuz builds Create_lvl copies of its hidden template button (a timed btmenu with a Menu_info) under Map.
    Menu_info[] Grid(int[] lvl, bool multi)
    {
        Host.Build(() =>
        {
            Basics(lvl);
            menu.create_menu = true; menu.Create_lvl = 4; menu.MultiLevel = multi;
            menu.Map = new GameObject("Map");
            var bt = new GameObject("Bouton");
            bt.transform.SetParent(menu.Map.transform);
            bt.AddComponent<Image>(); bt.AddComponent<Button>();
            bt.AddComponent<btmenu>().vmenu = "GoToThisLevel";
            var info = bt.AddComponent<Menu_info>();
            info.txt_score = new GameObject("Score").AddComponent<Text>();
            info.txt_level = new GameObject("Level").AddComponent<Text>();
            info.cadena = new GameObject("Lock");
            foreach (var c in new Component[] { info.txt_score, info.txt_level, info.cadena.transform }) c.transform.SetParent(bt.transform);
            bt.SetActive(false);
            menu.obj_bouton = bt;
        });
        Host.Frames(2);
        return Object.FindObjectsOfType<Menu_info>().OrderBy(i => int.Parse(i.name)).ToArray();
    }

    // A tap, as the event system delivers it: only to an enabled, interactable button.
    static void Click(Component c) { var b = c.GetComponent<Button>(); if (b.enabled && b.interactable) b.onClick.Invoke(); }

    [Fact]
    public void The_grid_shows_best_scores_and_locks_and_H_opens_a_locked_level_that_loads_once()
    {
        // lvl[1] = 120 is expected as the first button's score. Buttons 3 and 4 are expected to
        // show their locks.
        var grid = Grid(new[] { 0, 120, 0, 0, 0 }, false);
        Assert.Equal(new[] { "1", "2", "3", "4" }, grid.Select(b => b.name));
        Assert.Equal(new[] { "120", "", "", "" }, grid.Select(b => b.txt_score.text));
        Assert.Equal(new[] { "1", "Lvl2", "", "" }, grid.Select(b => b.txt_level.text));
        Assert.Equal(new[] { false, false, true, true }, grid.Select(b => b.cadena.activeSelf));
        Assert.Equal(new Vector3(2, 1, 0), grid[3].transform.position);

        // A fresh button stays off until its timer runs. After 1.1 s it is interactable, with its
        // image fully filled.
        Assert.False(grid[1].GetComponent<Button>().interactable);
        Host.Seconds(1.1f);
        Assert.True(grid[1].GetComponent<Button>().interactable);
        Assert.Equal(1f, grid[1].GetComponent<Image>().fillAmount);
        // The third level is still locked, so the tap loads nothing.
        Click(grid[2]);
        Host.Frames(2);
        Assert.Empty(loads);

        // H is expected to set every lvl entry to 10 and unlock the third button.
        Host.Press(KeyCode.H);
        Host.Frames(1);
        Assert.All(m.lvl, v => Assert.Equal(10, v));
        Assert.Equal("10", grid[2].txt_score.text);
        Assert.False(grid[2].cadena.activeSelf);

        // Two taps in a row load scene A only once.
        Click(grid[2]);
        Click(grid[2]);
        Host.Frames(2);
        Assert.Equal("A", SceneManager.GetActiveScene().name);
        Assert.Equal(1, loads["A"]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void MultiLevel_turns_the_grid_into_the_page_of_ten_then_loads()
    {
        // In MultiLevel mode, tapping the third button is expected to relabel the grid 21 to 24
        // and clear MultiLevel without loading. A tap on the second button then loads B.
        var grid = Grid(Enumerable.Repeat(1, 30).ToArray(), true);
        Host.Seconds(1.1f);
        Click(grid[2]);
        Host.Frames(1);
        Assert.Equal(new[] { "21", "22", "23", "24" }, grid.Select(b => b.name));
        Assert.False(menu.MultiLevel);
        Assert.Empty(loads);
        Click(grid[1]);
        Host.Frames(2);
        Assert.Equal(1, loads["B"]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Loadout_picks_car_weapon_and_character_then_launches()
    {
        Menu_Select_Unit unit = null;
        Host.Build(() =>
        {
            Basics(new int[1]);
            unit = new GameObject("Loadout").AddComponent<Menu_Select_Unit>();
            foreach (var list in new[] { unit.Car, unit.Weapon, unit.Perso })
                for (int i = 0; i < 2; i++) list.Add(new GameObject("I" + i, typeof(Image)));
            unit.loading.Add(new GameObject("Loading"));
            unit.str = "Arena";
        });
        Host.Frames(1);
        // The first car starts highlighted red.
        Assert.Equal(Color.red, unit.Car[0].GetComponent<Image>().color);
        // Each Select call sets the matching index on manage, turns the old pick white and the new
        // one red, and plays the buy sound.
        unit.Select_Car(1); unit.Select_Weapon(1); unit.Select_Perso(1);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { m.incar, m.inweapon, m.inperso });
        Assert.Equal(Color.white, unit.Car[0].GetComponent<Image>().color);
        Assert.Equal(Color.red, unit.Perso[1].GetComponent<Image>().color);
        Assert.True(ShopTests.Played(Sonnore.buy));
        // GoLevel loads the scene named in str after a frame.
        unit.GoLevel();
        Host.Frames(1);
        Assert.Equal(1, loads["Arena"]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void The_selection_frame_steps_up_and_clicks_a_timed_button_that_switches_panels()
    {
        var bts = new Button[3];
        GameObject p0 = null, p1 = null;
        Toggle tog = null;
        Host.Build(() =>
        {
            Basics(new int[1]);
            menu.Obj_Selection = new GameObject("Frame", typeof(RectTransform)).transform;
            var ui = new GameObject("LinkUi").AddComponent<LinkUi>();
            p0 = new GameObject("Panel0");
            p1 = new GameObject("Panel1");
            p1.SetActive(false);
            ui.masque.Add(new LinkUi.control { list = new List<GameObject> { p0 } });
            ui.masque.Add(new LinkUi.control { list = new List<GameObject> { p1 } });
            for (int i = 0; i < 3; i++)
            {
                var go = new GameObject("B" + i, typeof(Image));
                // The three buttons stack at y 2, 1 and 0, each with a timed btmenu.
                go.transform.position = new Vector3(0, 2 - i, 0);
                bts[i] = go.AddComponent<Button>();
                go.AddComponent<btmenu>().hide = 1;
            }
            tog = new GameObject("Toggle").AddComponent<Toggle>();
            tog.transform.SetParent(bts[1].transform);
        });
        Host.Seconds(1.1f);

        // Change(1) is expected to parent the frame to B1 and play the click sound.
        menu.Change(1);
        Assert.Same(bts[1].transform, menu.Obj_Selection.parent);
        Assert.True(ShopTests.Played(Sonnore.click));
        // action taps the framed button. That switches the visible panel from Panel0 to Panel1,
        // turns the toggle off and leaves B1 non-interactable by the next frame.
        menu.action();
        Assert.False(p0.activeSelf);
        Assert.True(p1.activeSelf);
        Assert.False(tog.isOn);
        Host.Frames(1);
        Assert.False(bts[1].interactable);
        Assert.Empty(Host.Errors);
    }
}
