/*
 * Drives the character shop. Shop builds a manage with three characters, a Sonman, and a Menuz
 * with its cost label, buttons and help labels. Tests page with Droite and Gauche, buy, leave to
 * another scene and reset the save. Step waits 0.2 seconds after a page turn before anything is
 * checked. Played reads the Sonman singleton's list by enum index, which is why Sounds adds one
 * entry per Sonnore in enum order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    // Sonman as the menu holds it: one source (with its clip) for each Sonnore, in the enum's order; made inside a Build.
    internal static Sonman Sounds()
    {
        var s = new GameObject("Sonman").AddComponent<Sonman>();
        s.mix = new AudioMixer { groups = { new AudioMixerGroup { name = "Master" }, new AudioMixerGroup { name = "sfx" } } };
        foreach (Sonnore n in Enum.GetValues(typeof(Sonnore)))
        {
            var a = new GameObject(n.ToString()).AddComponent<AudioSource>();
            a.transform.SetParent(s.transform);
            a.clip = new AudioClip { name = n.ToString() };
            s.All.Add(new Sonman.all_son { typ = n, son = new List<AudioSource> { a } });
        }
        return s;
    }

    internal static bool Played(Sonnore n) { return Sonman.me.All[(int)n].son[0].playCount > 0; }

    manage m;
    Menuz shop;
    Text name, money;
    Image icon;

    // The character shop: three characters (the first owned), their preview prefab, the cost label, the two buttons, the labels.
    void Shop(int cash)
    {
        GameObject hero;
        using (Host.Assets()) hero = new GameObject("Hero");
        Host.Build(() =>
        {
            m = new GameObject("manage").AddComponent<manage>();
            m.cost = 100; m.cost_multplicateur = 1.5f; m.money = cash;
            for (int i = 0; i < 3; i++)
                m.perso.Add(new manage.Stuff { igot = i == 0, name = "P" + i, iampresent = hero, texture_sprite = new Sprite { name = "S" + i } });
            Sounds();
            shop = new GameObject("Menuz").AddComponent<Menuz>();
            shop.Create_perso = true;
            shop.pose = new GameObject("Pose").transform;
            shop.txt_cost = new GameObject("Cost").AddComponent<Text>();
            shop.bt_start = new GameObject("Start");
            shop.bt_buy = new GameObject("Buy");
            name = new GameObject("Name").AddComponent<Text>();
            name.gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.name_perso;
            money = new GameObject("Money").AddComponent<Text>();
            money.gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.Money;
            icon = new GameObject("Icon").AddComponent<Image>();
            icon.gameObject.AddComponent<Help_icon>().doo = Help_icon.Do.perso;
        });
        Host.Frames(1);
    }

    void Step(Action page) { page(); Host.Seconds(0.2f); }

    [Fact]
    public void Browsing_and_buying_a_character()
    {
        Shop(500);
        // Two Droite calls with no time between them advance only one page.
        shop.Droite();
        Step(shop.Droite);
        Assert.Equal(1, shop.page);
        Step(shop.Droite);
        Assert.Equal(2, shop.page);
        Assert.Equal(2, m.inperso);
        Assert.Equal("300", shop.txt_cost.text);
        Assert.True(shop.bt_buy.activeSelf);
        Assert.False(shop.bt_start.activeSelf);
        // Only one Hero(Clone) preview exists after paging, the one for the current page.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "Hero(Clone)"));
        Assert.Equal("P2", name.text);
        Assert.Equal("S2", icon.sprite.name);

        // Buying page 2 for 300 out of 500 leaves 200 and makes it owned. Start then shows instead
        // of Buy, and the buy sound plays.
        shop.Buy();
        Host.Seconds(0.2f);
        Assert.Equal(200, m.money);
        Assert.Equal("200", money.text);
        Assert.True(m.perso[2].igot);
        Assert.True(shop.bt_start.activeSelf);
        Assert.False(shop.bt_buy.activeSelf);
        Assert.True(Played(Sonnore.buy));

        // Paging right from the last page wraps to 0, and paging left from 0 wraps back to 2.
        Step(shop.Droite);
        Assert.Equal(0, shop.page);
        Step(shop.Gauche);
        Assert.Equal(2, shop.page);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Too_little_money_buys_nothing_and_leaving_drops_the_unowned_choice_and_saves()
    {
        // With 100 money the second character cannot be bought: money stays, it stays unowned, and
        // buynot plays instead of buy.
        Shop(100);
        Step(shop.Droite);
        shop.Buy();
        Assert.Equal(100, m.money);
        Assert.False(m.perso[1].igot);
        Assert.True(Played(Sonnore.buynot));
        Assert.False(Played(Sonnore.buy));

        // Opening another scene returns the unowned choice to index 0 and saves money as 100 with
        // gotperso1 false.
        Host.Scene("Game", () => { });
        Host.Open("Game");
        Assert.Equal(0, m.inperso);
        Assert.Equal(100, ES2.Load<int>("money"));
        Assert.False(ES2.Load<bool>("gotperso1"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Reset_deletes_the_save_and_seeds_the_start_values()
    {
        Shop(100);
        m.Save_Game();
        // After the reset the money key is gone, and money, stone, wood and ilvl hold 5000, 10, 5
        // and 2018.
        shop.Resest_Save_Game();
        Assert.False(ES2.Exists("money"));
        Assert.Equal(new[] { 5000, 10, 5, 2018 }, new[] { m.money, m.stone, m.wood, m.ilvl });
    }
}
