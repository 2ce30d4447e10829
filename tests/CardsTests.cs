/*
 * Tests a card shop, a hand and crafting, all driven by pointer events sent straight to Item and
 * DropZone components, plus a recipe screen. Shop builds the scene through Host. It sets up an
 * invo with 100 money, a shop zone holding carrot and pear, a hand holding apple and sugar, two
 * craft zones, a result zone, an Iwant and a StartInvo. It then lets 0.2 s run. The fields inv,
 * carrot, pear, a and b are only set once Shop has run. The recipe test builds its own manage,
 * easy, Sonman and craftman scene instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CardsTests : Play
{
    /// <summary>
    /// xUnit makes a new instance for each test, so these fields never carry over from one test to
    /// the next.
    /// </summary>
    invo inv;
    Item carrot, pear, a, b;

    /// <summary>
    /// A null zone leaves the card at the scene root, as Shop does for the cake and pie prefabs.
    /// The name is stored as both rname and Unique, and the buy message the first test checks is
    /// built from it. sell is fixed at 12, which the first test's sale relies on.
    /// </summary>
    static Item Card(string name, float cost, Transform zone)
    {
        var go = new GameObject(name, typeof(Image), typeof(CanvasGroup), typeof(LayoutElement));
        go.transform.SetParent(zone);
        var loot = go.AddComponent<Loot>();
        loot.stat.rname = name; loot.stat.Unique = name; loot.stat.cost = cost; loot.stat.sell = 12;
        // The sprite takes the card's name so a test can tell which food the wish shows, as the
        // pie check does.
        loot.stat.icon = new Sprite { name = name };
        var it = go.AddComponent<Item>();
        it.loot = loot;
        it.img = go.GetComponent<Image>();
        return it;
    }

    static DropZone Zone(string name, Transform cards)
    {
        var zone = new GameObject(name).AddComponent<DropZone>();
        zone.transform.SetParent(cards);
        return zone;
    }

    /// <summary>
    /// price sets only the carrot's cost: 30 is affordable out of the 100 money, while 200 makes it
    /// too dear.
    /// </summary>
    void Shop(float price = 30)
    {
        GameObject cake, pie;
        // Made inside Host.Assets, cake and pie become the two all_food entries, and pie is the
        // last one.
        using (Host.Assets()) { cake = Card("cake", 50, null).gameObject; pie = Card("pie", 50, null).gameObject; }
        Host.Build(() =>
        {
            var cards = new GameObject("cards").transform;
            inv = cards.gameObject.AddComponent<invo>();
            inv.money = 100;
            inv.txt_info = new GameObject("info").AddComponent<Text>();
            inv.son_sell = cards.gameObject.AddComponent<AudioSource>();
            inv.all_food = new List<GameObject> { cake, pie };
            var shop = Zone("shop", cards);
            // The flag marks this as the shop zone: the tests expect a press on carrot or pear
            // here to buy the card rather than sell it.
            shop.shop = true;
            inv.zone_hand = Zone("hand", cards);
            inv.craft2 = Zone("craft2", cards);
            inv.craft3 = Zone("craft3", cards);
            inv.result = Zone("result", cards);
            carrot = Card("carrot", price, shop.transform);
            pear = Card("pear", 5, shop.transform);
            a = Card("apple", 5, inv.zone_hand.transform);
            b = Card("sugar", 5, inv.zone_hand.transform);
            var wish = new GameObject("wish").AddComponent<Iwant>();
            wish.Check_loot = true;
            wish.img = wish.gameObject.AddComponent<Image>();
            new GameObject("start").AddComponent<StartInvo>();
        });
        // The 0.2 s lets the startup code place the cards before any test reads the zones.
        Host.Seconds(0.2f);
    }

    /// <summary>
    /// Only pointerDrag is set, so the position stays at zero unless Drag overrides it.
    /// </summary>
    static PointerEventData Pointer(Item card) { return new PointerEventData(null) { pointerDrag = card.gameObject }; }

    /// <summary>
    /// Calls the handlers in the order the event system would: begin, drag, drop on the target
    /// zone, then end. x is the pointer's horizontal position.
    /// </summary>
    static void Drag(Item card, DropZone to, float x = 0)
    {
        var e = Pointer(card);
        e.position = new Vector2(x, 0);
        card.OnBeginDrag(e);
        card.OnDrag(e);
        to.OnDrop(e);
        card.OnEndDrag(e);
    }

    [Fact]
    public void Cards_are_bought_sold_and_crafted_by_pressing_them_and_a_sale_makes_room_in_a_full_hand()
    {
        Shop();
        Assert.Equal(2, inv.zone_hand.count);
        // With apple and sugar already held, a cap of 3 leaves one free slot. Buying carrot fills
        // it, and pear fits only because selling carrot frees the slot again.
        inv.zone_hand.maxcount = 3;
        carrot.OnPointerDown(Pointer(carrot));
        Assert.Equal(inv.zone_hand.transform, carrot.transform.parent);
        // 100 - 30 = 70.
        Assert.Equal(70, inv.money);
        Assert.Equal("buycarrot for +30", inv.txt_info.text);
        // A press on carrot once it is in the hand sells it: 70 + sell 12 = 82.
        carrot.OnPointerDown(Pointer(carrot));
        Assert.Equal(82, inv.money);
        // The sale destroys the card, and Unity's == reports it as null only after the frame ends.
        Host.Frames(1);
        Assert.True(carrot == null);
        pear.OnPointerDown(Pointer(pear));
        Assert.Equal(inv.zone_hand.transform, pear.transform.parent);

        // In craft mode a press moves a hand card into craft2, then the next press moves one into
        // craft3.
        inv.make = invo.imake.craft;
        a.OnPointerDown(Pointer(a));
        b.OnPointerDown(Pointer(b));
        Assert.Equal(inv.craft2.transform, a.transform.parent);
        Assert.Equal(inv.craft3.transform, b.transform.parent);
        // With both craft slots filled, crafted is expected to be a new card in result. Pressing
        // it moves it to the hand and destroys the two ingredients.
        Item cake = inv.crafted;
        Assert.Equal(inv.result.transform, cake.transform.parent);
        Host.Frames(1);
        cake.OnPointerDown(Pointer(cake));
        Host.Frames(1);
        Assert.Equal(inv.zone_hand.transform, cake.transform.parent);
        Assert.True(a == null && b == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_full_hand_buys_nothing_and_a_dear_card_stays_in_the_shop()
    {
        Shop(200);
        Transform shop = carrot.transform.parent;
        inv.money = 300;
        // A cap of 2 with two cards held makes the hand full, so the press buys nothing even with
        // 300 money.
        inv.zone_hand.maxcount = 2;
        carrot.OnPointerDown(Pointer(carrot));
        Assert.Equal(shop, carrot.transform.parent);
        Assert.Equal(300, inv.money);

        inv.money = 100;
        Host.Frames(1);
        // 100 money cannot cover the 200 cost, so the dragged card must return to the shop and
        // leave no placeholder behind.
        Drag(carrot, inv.zone_hand);
        Assert.Equal(shop, carrot.transform.parent);
        Assert.Null(carrot.placeholder);

        inv.money = 300;
        Host.Frames(1);
        // With 300 money the drag lands in the hand despite the cap of 2, and 300 - 200 = 100 is
        // left.
        Drag(carrot, inv.zone_hand);
        Assert.Equal(inv.zone_hand.transform, carrot.transform.parent);
        Assert.Equal(100, inv.money);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_card_dragged_past_its_neighbour_lands_after_it_and_the_wish_may_be_the_last_food()
    {
        Shop();
        // Sugar sits at x 100, so dropping apple with the pointer at x 150 puts it past sugar:
        // igot becomes sugar, then apple.
        b.transform.position = new Vector3(100, 0, 0);
        Drag(a, inv.zone_hand, 150);
        Assert.Equal(new[] { b, a }, inv.zone_hand.igot);

        var wish = Object.FindObjectOfType<Iwant>();
        bool pie = false;
        // change picks at random, so 20 tries is expected to land on pie, the last all_food entry,
        // at least once.
        for (int i = 0; i < 20; i++) { wish.change(); pie |= wish.img.sprite.name == "pie"; }
        Assert.True(pie);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_cake_recipe_opens_past_its_amounts_and_pays_by_its_rank()
    {
        craftman man = null;
        manage m = null;
        Host.Build(() =>
        {
            m = new GameObject("manage").AddComponent<manage>();
            m.fake_need = new int[60];
            var e = new GameObject("easy").AddComponent<easy>();
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            var son = new GameObject("Sonman").AddComponent<Sonman>();
            for (int i = 0; i < 11; i++) son.All.Add(new Sonman.all_son { son = new List<AudioSource>() });
            man = new GameObject("recipes").AddComponent<craftman>();
            man.gateau = new Sprite[2];
            man.bonbon = new Sprite[60];
            var c = new GameObject("recipe", typeof(Image), typeof(Button)).AddComponent<craft>();
            c.gameObject.SetActive(false);
            c.bt = c.GetComponent<Button>();
            c.ineed = new int[60];
            c.gateau = c.bonbon1 = c.bonbon2 = c.bonbon3 = c.bonbon4 = c.GetComponent<Image>();
            c.txt1 = c.txt2 = c.txt3 = c.txt4 = new GameObject("need").AddComponent<Text>();
            c.txt1.transform.SetParent(c.transform);
            man.bt = c.bt;
        });
        // Two frames let craftman build allcraft from the hidden template; index 1 is the second
        // recipe.
        Host.Frames(2);
        craft second = man.allcraft[1];
        // sweet is the recipe's first needed index and amount is the count it asks for there.
        int sweet = second.need1, amount = second.ineed[sweet];
        // Every other amount is set to 7. With sweet exactly at its requirement the button stays
        // off, and one more turns it on, so the test expects the held amount to be strictly above
        // ineed.
        for (int i = 0; i < 60; i++) m.fake_need[i] = 7;
        m.fake_need[sweet] = amount;
        man.refresh();
        Assert.False(second.bt.interactable);
        m.fake_need[sweet] = amount + 1;
        man.refresh();
        Assert.True(second.bt.interactable);

        // The click is expected to pay 200 into both money and score. It should take amount from
        // sweet, leaving amount + 1 - amount = 1, and leave 7 where ineed is 0. The held amount
        // then no longer exceeds the need, so the button is off again.
        second.bt.onClick.Invoke();
        Assert.Equal(200, m.money);
        Assert.Equal(200, easy.me.score);
        Assert.Equal(1, m.fake_need[sweet]);
        Assert.Equal(7, m.fake_need[System.Array.IndexOf(second.ineed, 0)]);
        Assert.False(second.bt.interactable);
        Assert.Empty(Host.Errors);
    }
}
