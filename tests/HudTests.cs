/*
 * Tests sound and HUD parts. NewSonman and NewEasy build the Sonman and easy objects, and Ui makes
 * a component with a Text beside it whose text the tests read. Each test sets values, lets frames
 * or seconds run, then checks Sonman's routing and music ramp, money and life readouts, the match
 * clock, counting labels, number suffixes and GroupUi star lighting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class HudTests : Play
{
    // The Menu scene's Sonman: one child source a sound type, listed in All in the enum's order, and its mixer.
    public static Sonman NewSonman()
    {
        return Make<Sonman>("Sonman", s =>
        {
            // Only Master and sfx exist, and the test expects every sound source routed to sfx.
            s.mix = new AudioMixer { groups = { new AudioMixerGroup { name = "Master" }, new AudioMixerGroup { name = "sfx" } } };
            s.Muse = s.gameObject.AddComponent<AudioSource>();
            // Iterating the enum in order makes All[(int)so] the entry for so, which the first
            // test indexes directly.
            foreach (Sonnore so in Enum.GetValues(typeof(Sonnore)))
            {
                var src = new GameObject(so.ToString()).AddComponent<AudioSource>();
                src.transform.SetParent(s.transform);
                src.clip = new AudioClip { name = so.ToString() };
                s.All.Add(new Sonman.all_son { typ = so, son = new List<AudioSource> { src } });
            }
        });
    }

    // A level's easy that spawns nothing, with its two teams.
    public static easy NewEasy()
    {
        return Make<easy>("easy", e =>
        {
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            e.team = new List<easy.Team> { new easy.Team { unit = new List<GameObject>() }, new easy.Team { unit = new List<GameObject>() } };
        });
    }

    static T Ui<T>(string name, Action<T> set = null) where T : Component
    {
        return Make<T>(name, c => { c.gameObject.AddComponent<Text>(); if (set != null) set(c); });
    }

    [Fact]
    public void Sonman_plays_a_source_of_the_sound_type_through_sfx_and_ramps_the_music()
    {
        var s = NewSonman();
        s.musique_volume = 1f;
        Host.Frames(1);
        var buy = s.All[(int)Sonnore.buy].son[0];
        Assert.Equal("sfx", buy.outputAudioMixerGroup.name);

        // One call with a position and one without both use buy's single source. The test expects
        // its played list to hold buy's clip once, and buynot to stay silent.
        Sonman.me.play_sound(Sonnore.buy, new Vector3(1, 2, 3));
        Sonman.me.play_sound(Sonnore.buy);
        Assert.Equal(new List<AudioClip> { buy.clip }, buy.played);
        Assert.Equal(0, s.All[(int)Sonnore.buynot].son[0].playCount);

        // The music volume is expected to reach 0.5, to three places, within 60 frames.
        s.slow_musique(0.5f);
        Host.Frames(60);
        Assert.Equal(0.5f, s.Muse.volume, 3);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Hud_shows_money_eases_the_life_bar_and_counts_the_match_time()
    {
        Make<manage>("manage", m => m.money = 250);
        var e = NewEasy();
        var player = Make<info>("player", i => i.stat.life = 80);
        e.scriptplayer = player;
        // In Money mode the label shows manage's money, 250.
        var money = Ui<Txt_Help_gui>("money", t => t.doo = Txt_Help_gui.Do.Money);
        Slider slider = null;
        Host.Build(() =>
        {
            slider = new GameObject("life").AddComponent<Slider>();
            var fill = new GameObject("fill").AddComponent<Image>();
            fill.transform.SetParent(slider.transform);
            slider.fillRect = (RectTransform)fill.transform;
            var help = slider.gameObject.AddComponent<Slider_Help>();
            help.doo = Slider_Help.Do.player_life;
            help.Grad.SetKeys(new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.green, 1f) }, help.Grad.alphaKeys);
        });
        var clock = Ui<CoolDownTiming>("clock", c => c.draw_minute = true);

        Host.Frames(10);
        Assert.Equal("250", money.GetComponent<Text>().text);
        Assert.Equal(80f, slider.maxValue);
        Assert.Equal(80f, slider.value);
        // Dropping life to 40 is expected to move the slider to 40 within 10 frames and tint the
        // fill 0.4 of the way from red to green.
        player.stat.life = 40;
        Host.Frames(10);
        Assert.Equal(40f, slider.value);
        Assert.Equal(Color.Lerp(Color.red, Color.green, 0.4f), slider.fillRect.GetComponent<Image>().color);

        // 65 s with draw_minute shows as 01:05.
        Host.Seconds(65);
        Assert.Equal("01:05", clock.GetComponent<Text>().text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_counting_label_shows_its_first_value_then_counts_to_each_new_one()
    {
        var m = Make<manage>("manage", x => x.money = 250);
        // With instantaner set, the first value appears at once. Later changes count toward the
        // new value: after 0.3 s the label sits between 260 and 282, reaching 283 within 2 s. A
        // drop to 100 also arrives within 5 s.
        var label = Ui<Txt_Help_gui>("money", t => { t.doo = Txt_Help_gui.Do.Money; t.instantaner = true; }).GetComponent<Text>();
        Host.Seconds(0.5f);
        Assert.Equal("250", label.text);
        m.money = 283;
        Host.Seconds(0.3f);
        Assert.InRange(int.Parse(label.text), 260, 282);
        Host.Seconds(2);
        Assert.Equal("283", label.text);
        m.money = 100;
        Host.Seconds(5);
        Assert.Equal("100", label.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Big_numbers_show_with_their_suffix_and_a_group_lights_exactly_the_stat()
    {
        // 1500 with Use_Special_String shows as "1.50 K". 999 shows as "999 ", with a trailing
        // space where the suffix would go.
        var m = Make<manage>("manage", x => { x.money = 1500; x.Global_Stat.level = 3; });
        var money = Ui<helptxt>("money", h => { h.info_txt = helptxt.Info_txt.money; h.Use_Special_String = true; });
        GroupUi group = null;
        Host.Build(() =>
        {
            group = new GameObject("stars").AddComponent<GroupUi>();
            group.gameObject.AddComponent<Image>();
            group.doo = GroupUi.Do.nothing;
            group.take_info = Take_Stat.global_stat;
            group.show_info = Show_Stat.level;
            // With five stars, level 3 is expected to light the first three white and level 0
            // none.
            for (int i = 0; i < 5; i++) new GameObject("star" + i).AddComponent<Image>().transform.SetParent(group.transform);
        });

        Host.Frames(10);
        Assert.Equal("1.50 K", money.GetComponent<Text>().text);
        var lit = Array.ConvertAll(group.all, i => i.color == Color.white);
        Assert.Equal(new[] { true, true, true, false, false }, lit);
        Assert.Equal(Color.white, group.GetComponent<Image>().color);

        m.money = 999;
        m.Global_Stat.level = 0;
        Host.Frames(10);
        Assert.Equal("999 ", money.GetComponent<Text>().text);
        Assert.DoesNotContain(group.all, i => i.color == Color.white);
        Assert.Empty(Host.Errors);
    }
}
