/*
 * Tests BuyBt stat buttons against manage, Loot and QuickSave. Shop makes a button with an Image
 * and a Button, optionally under a parent, and Press calls its pointer-down handler directly.
 * Played counts how often a sound's first source played. Each test waits 1.1 seconds before its
 * first checks. Saving is checked either by building a second Loot with the same Unique key or by
 * a second run in the same folder.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StatShopTests : Play
{
    static BuyBt Shop(string name, Action<BuyBt> set, Transform parent = null)
    {
        return Make<BuyBt>(name, b =>
        {
            b.gameObject.AddComponent<Image>();
            b.gameObject.AddComponent<Button>();
            if (parent != null) b.transform.SetParent(parent);
            set(b);
        });
    }

    static void Press(BuyBt b) { b.OnPointerDown(new PointerEventData(null)); }

    static int Played(Sonman s, Sonnore so) { return s.All[(int)so].son[0].playCount; }

    [Fact]
    public void A_stat_button_buys_atk_for_the_selected_loot_and_an_upgrade_is_saved_with_it()
    {
        var s = HudTests.NewSonman();
        var m = Make<manage>("manage", x => x.money = 100);
        var loot = Make<Loot>("sword", l => { l.stat.atk = 5; l.stat.Unique = "sword"; });
        m.Selected_Loot = loot;
        // Boost 2 with max 2 at a price of 30: one press takes money from 100 to 70, raises the
        // sword's atk from 5 to 7 and lowers max to 1.
        var atk = Shop("atk", b => { b.money = 30; b.take_info = Take_Stat.Select; b.show_info = Show_Stat.atk; b.boost = 2; b.max = 2; });
        // The upgrade button also acts on the selected loot; one press takes its level to 2 and
        // its rarity to Rare.
        var up = Shop("upgrade", b => { b.Upgrade = true; b.take_info = Take_Stat.Select; b.show_info = Show_Stat.rare; });
        // With Coloriage on, the icon must take the colour Helpme.epicolor gives for the selected
        // loot's rarity.
        var icon = Make<Help_icon>("icon", h => { h.gameObject.AddComponent<Image>(); h.Coloriage = true; h.take_info = Take_Stat.Select; });

        Host.Seconds(1.1f);
        Assert.Equal(1f, atk.GetComponent<Image>().fillAmount);
        Press(atk);
        Assert.Equal(70, m.money);
        Assert.Equal(7f, loot.stat.atk);
        Assert.Equal(1, atk.max);
        Assert.Equal(1, Played(s, Sonnore.buy));

        Press(up);
        Host.Frames(10);
        Assert.Equal(2, loot.stat.level);
        Assert.Equal(rare.Rare, loot.stat.rare);
        Assert.Equal(Helpme.epicolor(rare.Rare), icon.GetComponent<Image>().color);

        // A new Loot with the same Unique key must load the upgraded level, rarity and atk after
        // one frame.
        var again = Make<Loot>("sword", l => l.stat.Unique = "sword");
        Host.Frames(1);
        Assert.Equal(2, again.stat.level);
        Assert.Equal(rare.Rare, again.stat.rare);
        Assert.Equal(loot.stat.atk, again.stat.atk);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_new_weapon_loot_sets_its_gun_from_its_stats_on_the_first_run()
    {
        // speed_atk 60 must give the gun a fireRate of 0.5, and mana 30 must give a munition_max
        // of 30.
        var loot = Make<Loot>("gun", l => { l.gameObject.AddComponent<gWeapon>(); l.stat.Unique = "gun"; l.stat.speed_atk = 60; l.stat.mana = 30; });
        Host.Frames(1);
        var gun = loot.GetComponent<gWeapon>();
        Assert.Equal(0.5f, gun.fireRate, 3);
        Assert.Equal(30, gun.munition_max);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_short_purse_buys_nothing_and_the_last_purchase_locks_the_button_in_this_run_and_the_next()
    {
        // Run 0 buys and destroys the shop. Run 1 resets the host into the same folder and only
        // checks what came back.
        for (int run = 0; run < 2; run++)
        {
            Host.Reset();
            ES2.Folder = saveFolder;
            var s = HudTests.NewSonman();
            var m = Make<manage>("manage", x => x.money = 20);
            var shop = Make<QuickSave>("shop", q => q.SaveName = "shop");
            // At a price of 30 against 20 money the button starts non-interactable. A direct press
            // still reaches the handler, but money stays 20, atk stays 1 and buynot plays once.
            var first = Shop("first", b => { b.money = 30; b.max = 1; b.take_info = Take_Stat.global_stat; b.show_info = Show_Stat.atk; }, shop.transform);
            var second = Shop("second", b => { b.take_info = Take_Stat.global_stat; b.show_info = Show_Stat.def; }, shop.transform);
            Host.Seconds(1.1f);
            if (run == 1)
            {
                Assert.False(first.GetComponent<Button>().interactable);
                Assert.False(first.enabled);
                Assert.True(second.GetComponent<Button>().interactable);
                break;
            }

            Assert.False(first.GetComponent<Button>().interactable);
            Press(first);
            Assert.Equal(20, m.money);
            Assert.Equal(1f, m.Global_Stat.atk);
            Assert.Equal(1, Played(s, Sonnore.buynot));

            // With 100 money the press pays 30. With max at 1, the button stays non-interactable
            // afterwards.
            m.money = 100;
            Host.Frames(1);
            Press(first);
            Assert.Equal(70, m.money);
            Host.Seconds(1.1f);
            Assert.False(first.GetComponent<Button>().interactable);
            // The shop object is destroyed before the next run, which expects the first button
            // disabled and non-interactable while the second stays usable.
            UnityEngine.Object.Destroy(shop.gameObject);
            Host.Frames(1);
        }
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_build_button_spawns_its_unit_at_a_tagged_point_and_charges_its_price()
    {
        var s = HudTests.NewSonman();
        var m = Make<manage>("manage", x => { x.money = 100; x.wood = 10; });
        Make<Transform>("spot", t => { t.tag = "Respawn"; t.position = new Vector3(3, 0, 0); });
        GameObject hut;
        using (Host.Assets()) hut = new GameObject("Hut");
        // The press must clone the hut at the Respawn-tagged spot at (3, 0, 0) and charge 30 money
        // and 5 wood.
        var build = Shop("build", b => { b.obj = hut; b.tt = Tagg.Respawn; b.money = 30; b.wood = 5; });
        // Build is wired to the button's onClick here, before the press.
        build.GetComponent<Button>().onClick.AddListener(build.Build);
        Host.Seconds(1.1f);
        Press(build);
        Assert.Equal(new Vector3(3, 0, 0), GameObject.Find("Hut(Clone)").transform.position);
        Assert.Equal(70, m.money);
        Assert.Equal(5, m.wood);
        Assert.Equal(1, Played(s, Sonnore.buy));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Bluff_pays_its_money_every_few_seconds_until_the_match_ends()
    {
        var m = Make<manage>("manage", x => x.money = 0);
        var e = HudTests.NewEasy();
        // With auto at (1, 1) and money 5, 2.05 seconds add 10 in two payments. After Finish,
        // three more seconds add nothing.
        Make<Bluff>("bank", b => { b.money = 5; b.auto = new Vector2(1, 1); });
        Host.Seconds(2.05f);
        Assert.Equal(10, m.money);
        e.Finish();
        Host.Seconds(3);
        Assert.Equal(10, m.money);
    }
}
