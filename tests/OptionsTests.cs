/*
 * Tests the menu options and translation. Menu builds manage with two maps and high quality, plus
 * Menuz. Label adds a Translate label that writes into the test's save folder, switches to German
 * and refreshes. Translation tests start a local web server with Serve and point the game at it
 * through UNITY_WEB_HOST, then wait with Until. Dispose clears the variable and stops the server,
 * and the replies prefix each sentence with its language code in brackets.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using WebServices;
using Xunit;

public class OptionsTests : Play
{
    WebStandIn web;

    // The web stand-in on 127.0.0.1, the game's web addresses pointed at it for this test.
    internal static WebStandIn Serve(string promoFolder)
    {
        var w = new WebStandIn();
        w.Start(0, promoFolder);
        Environment.SetEnvironmentVariable("UNITY_WEB_HOST", w.Host);
        return w;
    }

    // Runs frames at the game's real pace (the web replies take real time) until done, at most 20 s.
    internal static void Until(Func<bool> done)
    {
        // Uses the wall clock rather than game time because the replies take real time. The loop
        // stops after 20 s even if done never holds, which leaves the assertion to fail.
        var end = DateTime.Now.AddSeconds(20);
        while (!done() && DateTime.Now < end) { Host.Frames(1); Thread.Sleep(20); }
    }

    public override void Dispose()
    {
        // Cleared before base.Dispose so later tests do not reach this server.
        Environment.SetEnvironmentVariable("UNITY_WEB_HOST", null);
        if (web != null) web.Stop();
        base.Dispose();
    }

    manage m;
    Menuz menu;

    void Menu(Action more = null)
    {
        Host.Build(() =>
        {
            m = new GameObject("manage").AddComponent<manage>();
            m.Map.Add(new manage.Map_information());
            m.Map.Add(new manage.Map_information());
            // Quality starts at Hight. Four steps then give levels 0, 2, 5 and back to 0.
            m.opt_quality = Option_Quality.Hight;
            menu = new GameObject("Menuz").AddComponent<Menuz>();
            if (more != null) more();
        });
        Host.Frames(1);
    }

    [Fact]
    public void Option_steps_wrap_and_drive_quality_labels_toggles_lights_and_panels()
    {
        Text label = null;
        Toggle bot = null;
        Menu(() =>
        {
            label = new GameObject("Mode").AddComponent<Text>();
            label.gameObject.AddComponent<helptxt>().getxt = helptxt.get_txt.mode_de_jeu;
            bot = new GameObject("Bots").AddComponent<Toggle>();
            bot.gameObject.AddComponent<help_toggle>().imake = help_toggle.t.bot;
        });
        Assert.False(bot.isOn);
        // A help_toggle of kind bot mirrors manage.add_bot: the toggle starts off, and switching
        // it on sets add_bot.
        bot.isOn = true;
        Assert.True(m.add_bot);

        // One mode step from the start gives Ffa, which the helptxt label shows after 0.2 s.
        menu.Change_mode_de_jeu();
        Host.Seconds(0.2f);
        Assert.Equal("Ffa", label.text);
        var levels = new int[4];
        for (int i = 0; i < 4; i++) { menu.Change_mode_quality(); levels[i] = QualitySettings.GetQualityLevel(); }
        Assert.Equal(new[] { 0, 2, 5, 0 }, levels);

        GameObject coop = null, ffa = null;
        Light light = null;
        HotEnable fx = null;
        // LinkUi must show the ffa list for the current mode and hide coop. At the quality now
        // reached, level 0, OptionActive with des_light turns off the child light and the low
        // list's behaviours.
        Host.Build(() =>
        {
            var ui = new GameObject("LinkUi").AddComponent<LinkUi>();
            ui.coop.Add(coop = new GameObject("Coop"));
            ui.ffa.Add(ffa = new GameObject("Ffa"));
            coop.SetActive(false); ffa.SetActive(false);
            var opt = new GameObject("Options").AddComponent<OptionActive>();
            opt.des_light = true;
            light = new GameObject("Light").AddComponent<Light>();
            light.transform.SetParent(opt.transform);
            opt.low = new MonoBehaviour[] { fx = opt.gameObject.AddComponent<HotEnable>() };
        });
        Host.Frames(1);
        Assert.True(ffa.activeSelf);
        Assert.False(coop.activeSelf);
        Assert.False(light.enabled);
        Assert.False(fx.enabled);

        // From Ffa, one mode step reaches Cooperation, three difficulty steps reach Facile and
        // twelve language steps reach en. Two map steps over the two maps go to 1, then back to 0.
        menu.Change_mode_de_jeu();
        for (int i = 0; i < 3; i++) menu.Change_mode_difficulty();
        for (int i = 0; i < 12; i++) menu.Change_mode_langue();
        menu.Change_Map_Selection();
        Assert.Equal(1, m.inlevel);
        menu.Change_Map_Selection();
        Assert.Equal((Mode_de_jeu.Cooperation, Mode_difficity.Facile, Langue.en, 0), (m.opt_mode, m.opt_difficulty, m.opt_langue, m.inlevel));
        Assert.Empty(Host.Errors);
    }

    Text Label(string text = "Bonjour")
    {
        Directory.CreateDirectory(saveFolder);
        Text label = null;
        Menu(() =>
        {
            label = new GameObject("Hello").AddComponent<Text>();
            label.text = text;
            label.gameObject.AddComponent<Translate>().path = saveFolder;
        });
        // German is set after Menu so that Refresh translates into de.
        m.opt_langue = Langue.de;
        menu.Refresh();
        return label;
    }

    [Fact]
    public void Refresh_translates_a_label_into_the_chosen_language()
    {
        web = Serve(null);
        var label = Label();
        Until(() => label.text != "Bonjour");
        Assert.Equal("[de] Bonjour", label.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_label_of_two_sentences_keeps_both_translated()
    {
        web = Serve(null);
        var label = Label("Bonjour. Merci.");
        Until(() => label.text != "Bonjour. Merci.");
        Assert.Equal("[de] Bonjour. [de] Merci.", label.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_failed_request_leaves_the_label_as_it_was()
    {
        // No server is started here, so the request fails and the label must stay as it was.
        var label = Label();
        Host.Frames(10);
        Assert.Equal("Bonjour", label.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void The_tool_writes_one_file_of_answers_per_language()
    {
        web = Serve(null);
        Directory.CreateDirectory(saveFolder);
        Read_Text read = null;
        Host.Build(() =>
        {
            read = new GameObject("Read").AddComponent<Read_Text>();
            var tool = new GameObject("Tool").AddComponent<Translate>();
            tool.str.AddRange(new[] { "Bonjour", "Merci" });
            tool.path = saveFolder;
        });
        // Files are named by Langue index and code, from 0 to 11tr, and there must be twelve. The
        // French file keeps the source lines, the others hold the tagged replies, and Read_Text
        // must load the ja answers.
        Until(() => File.Exists(Path.Combine(saveFolder, "11tr.txt")));
        Assert.Equal(12, Directory.GetFiles(saveFolder, "*.txt").Length);
        Assert.Equal("Bonjour\nMerci\n", File.ReadAllText(Path.Combine(saveFolder, "4fr.txt")));
        Assert.Equal("[de] Bonjour\n[de] Merci\n", File.ReadAllText(Path.Combine(saveFolder, "1de.txt")));
        Assert.Equal("[zh-CN] Bonjour\n[zh-CN] Merci\n", File.ReadAllText(Path.Combine(saveFolder, "7zh-CN.txt")));
        Assert.Equal(new[] { "[ja] Bonjour", "[ja] Merci" }, read.all[(int)Langue.ja].str);
        Assert.Empty(Host.Errors);
    }
}
