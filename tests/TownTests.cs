/*
 * Runs the town builder. Town builds a camera, an event system, a manage with 500 money, easy,
 * sounds, UI masks, one street at the origin, a SimCraft with four item kinds and a SimTab of
 * buttons, then steps two frames. Tests turn gifts into owned items, place houses into streets,
 * end a year, click and upgrade a house. A second Town in the same save folder must reload the
 * street and the counters. Kind gives each prefab its kind number as both iam and Unique key, with
 * cost 100, atk 10 and max life 10.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TownTests : Play
{
    manage m;
    SimCraft town;
    SimStreet street;
    SimTab tab;

    static T New<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    // A town item prefab: its kind (0 house, 1 man, 2 woman, 3 car) and its number, the save key and igot index.
    static List<GameObject> Kind(int kind, float cost)
    {
        var l = New<Loot>("kind" + kind);
        l.gameObject.AddComponent<BoxCollider>();
        l.stat.iam = kind; l.stat.Unique = kind.ToString(); l.stat.cost = cost; l.stat.atk = 10; l.stat.life = 0; l.stat.max_life = 10;
        return new List<GameObject> { l.gameObject };
    }

    static SimStreet Street(Vector3 at)
    {
        var s = New<SimStreet>("street");
        s.transform.position = at;
        // The house, H, F, cars and camera children are the street's slots, and a placed house is
        // expected under house.
        foreach (var n in new[] { "house", "H", "F", "cars", "camera" }) new GameObject(n).transform.SetParent(s.transform);
        s.Terrain = new GameObject("terrain");
        s.col = s.gameObject.AddComponent<BoxCollider>();
        return s;
    }

    void Town(int house = -1, int gifts = 2)
    {
        List<GameObject>[] kinds = new List<GameObject>[4];
        GameObject fx, button;
        using (Host.Assets())
        {
            for (int i = 0; i < 4; i++) kinds[i] = Kind(i, 100);
            fx = new GameObject("fx");
            button = New<Image>("button").gameObject;
            button.AddComponent<Button>();
        }
        Host.Build(() =>
        {
            var cam = New<Camera>("camera");
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
            New<EventSystem>("events");
            m = New<manage>("manage");
            m.money = 500;
            var e = New<easy>("easy");
            e.create_car = e.create_player = e.create_boss = Tagg.erase;
            e.objend = new GameObject("objend");
            var son = New<Sonman>("Sonman");
            // The sound and UI mask entries are created with empty lists so lookups by index find
            // an entry.
            for (int i = 0; i < 11; i++) son.All.Add(new Sonman.all_son { son = new List<AudioSource>() });
            var ui = New<LinkUi>("LinkUi");
            for (int i = 0; i < 9; i++) ui.masque.Add(new LinkUi.control { list = new List<GameObject>() });

            street = Street(Vector3.zero);
            // House -1 starts the street empty; Town(0) starts it holding a house whose Loot can
            // be clicked.
            street.House = house;

            town = New<SimCraft>("SimCraft");
            town.House = kinds[0]; town.Man = kinds[1]; town.Woman = kinds[2]; town.Car = kinds[3];
            // igot counts owned items per kind, in House, Man, Woman, Car order.
            town.igot = new List<int> { 0, 0, 0, 0 };
            town.Cadeau_count = gifts;
            // One view transform fills all four camera and gift positions.
            town.cadeau_cam_pos = town.cadeau_pos = town.Cam_Start_Pos = town.Cam_Target = new GameObject("view").transform;
            town.obj_cadeau = town.obj_Upgrade = town.obj_Mariage = fx;
            town.Obj_End = new GameObject("end");
            town.loading_obj = new GameObject("loading");
            town.obj_Selection_info = town.obj_Buy_info = new GameObject("info");
            town.txt_end_money = New<Text>("end money");
            town.cadeau_text = town.txt_end_cadeau = town.txt_end_bebe = town.txt_end_mort = town.txt_end_wood = New<Text>("texts");
            town.obj_button_Mariage = town.Obj_Buy_Button = town.Obj_Upgrade_Button = New<Button>("buttons");

            var ground = New<SimpleHit_test>("ground clicks");
            ground.layer = ground.terrain = 1;
            tab = New<SimTab>("houses");
            tab.obj = button;
        });
        Host.Frames(2);
    }

    [Fact]
    public void A_gift_is_bought_into_the_street_and_the_year_pays_and_saves()
    {
        Town();
        // Starting with 2 gifts, the count reads 3, and Get_Cadeau turns one gift into an owned
        // house.
        Assert.Equal(3, town.Cadeau_count);
        town.Get_Cadeau();
        Assert.Equal(new List<int> { 1, 0, 0, 0 }, town.igot);
        Assert.Equal(2, town.Cadeau_count);

        // Toggling the tab off and on makes it list the owned house as its first entry.
        tab.gameObject.SetActive(false);
        tab.gameObject.SetActive(true);
        Assert.True(tab.all[0].activeSelf);
        tab.all[0].GetComponentInChildren<Button>().onClick.Invoke();
        // Choosing the house and buying places it: money goes from 500 to 400, and the house goes
        // under the street's house child. Kind 0 is saved under House plus the street's StringPos,
        // and igot[0] goes back to 0.
        town.Buy();
        Host.Frames(1);
        Assert.Equal(400, m.money);
        Assert.Equal(street.transform.Find("house"), street.obj_House.transform.parent);
        Assert.Equal(0, ES2.Load<int>("House" + street.StringPos));
        Assert.Equal(0, town.igot[0]);

        // Sixty seconds end the year: the panel shows 10 earned, money reaches 410 and stone
        // reaches 1.
        Host.Seconds(60);
        Assert.True(town.Obj_End.activeSelf);
        Assert.Equal("10", town.txt_end_money.text);
        Assert.Equal(410, m.money);
        Assert.Equal(1, m.stone);
        town.Next_Year();
        Host.Seconds(3.1f);
        Assert.False(town.loading_obj.activeSelf);
        Assert.False(town.Obj_End.activeSelf);
        int gifts = town.Cadeau_count;
        var owned = new List<int>(town.igot);
        Assert.Empty(Host.Errors);

        // The second run in the same folder expects one more gift, the same igot and the saved
        // house rebuilt.
        Host.Reset();
        ES2.Folder = saveFolder;
        Town();
        Assert.Equal(gifts + 1, town.Cadeau_count);
        Assert.Equal(owned, town.igot);
        Assert.NotNull(street.obj_House);
    }

    [Fact]
    public void Placing_one_of_two_owned_houses_keeps_the_other_and_a_street_on_its_diagonal_keeps_its_own_save()
    {
        Town(-1, 5);
        // Five gifts give igot {2, 1, 1, 1}, and placing one house leaves igot[0] at 1.
        for (int i = 0; i < 5; i++) town.Get_Cadeau();
        Assert.Equal(new List<int> { 2, 1, 1, 1 }, town.igot);
        tab.gameObject.SetActive(false);
        tab.gameObject.SetActive(true);
        tab.all[0].GetComponentInChildren<Button>().onClick.Invoke();
        town.Buy();
        Assert.Equal(1, town.igot[0]);

        Host.Reset();
        ES2.Folder = saveFolder;
        Town();
        SimStreet other = null;
        // A street at (5, 0, -5) must not pick up the first street's saved house, so each position
        // keeps its own save key.
        Host.Build(() => other = Street(new Vector3(5, 0, -5)));
        Host.Frames(1);
        Assert.True(street.obj_House != null);
        Assert.True(other.obj_House == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_clicked_house_upgrades_with_wood_up_to_level_five()
    {
        Town(0);
        // The click must select the street's house Loot and move objend to (0, 0, -0.5).
        Host.Click(new Vector3(960, 540, 0));
        Host.Frames(1);
        Loot house = town.loot;
        Assert.Equal(street.obj_House.GetComponent<Loot>(), house);
        Assert.Equal(new Vector3(0, 0, -0.5f), easy.me.objend.transform.position);

        // The first upgrade, with no wood given, sets level 1 and leaves atk at 10.
        town.Upgrade();
        Assert.Equal(1, house.stat.level);
        Assert.Equal(10, house.stat.atk);

        // With 10 wood, six more upgrades stop at level 5 and rarity Star with atk 160 and 6 wood
        // left, so four level-ups each took one wood.
        m.wood = 10;
        for (int i = 0; i < 6; i++) town.Upgrade();
        Assert.Equal(5, house.stat.level);
        Assert.Equal(rare.Star, house.stat.rare);
        Assert.Equal(160, house.stat.atk);
        Assert.Equal(6, m.wood);
        Assert.Empty(Host.Errors);
    }
}
