/*
 * Tests the merge board, evo. Board puts four creature prefabs, each with a unit, plus an info
 * panel prefab and an effect prefab among the assets. It then builds a camera at z -10, three
 * block colliders, one post at x 4 and a boss with 5 life at x 7. Creatures are placed with
 * create_dino and moved with Drag, which works a mouse press, move and release through the main
 * camera. The tests check merging of equal levels, attacks on the boss, and a Txtevo price button
 * paid with fire.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MergeTests : Play
{
    static GameObject Block(Vector3 at, Vector3 size)
    {
        var box = new GameObject("block").AddComponent<BoxCollider>();
        box.transform.position = at;
        box.size = size;
        return box.gameObject;
    }

    evo Board()
    {
        var dino = new GameObject[4];
        GameObject panel, fx;
        using (Host.Assets())
        {
            for (int i = 0; i < 4; i++)
            {
                dino[i] = new GameObject("dino" + (i + 1), typeof(SpriteRenderer), typeof(BoxCollider));
                dino[i].AddComponent<unit>();
            }
            var ui = new GameObject("panel").AddComponent<WorldPositionUI>();
            ui.txt_star = new GameObject("star").AddComponent<Text>();
            ui.txt_life = new GameObject("life").AddComponent<Text>();
            ui.txt_def = new GameObject("def").AddComponent<Text>();
            foreach (var t in new[] { ui.txt_star, ui.txt_life, ui.txt_def }) t.transform.SetParent(ui.transform);
            panel = ui.gameObject;
            fx = new GameObject("fx");
        }
        evo board = null;
        Host.Build(() =>
        {
            var cam = new GameObject("camera").AddComponent<Camera>();
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
            board = new GameObject("evo").AddComponent<evo>();
            board.dino = dino;
            board.Canvas_unit = panel;
            board.Canvas_info = new GameObject("Canvas_info");
            board.explo = board.magi = fx;
            board.son_atk = board.gameObject.AddComponent<AudioSource>();
            board.test = new GameObject("test");
            // Blocks centred at 0, at -3 (six wide) and at 4 (two wide). Creatures are created at
            // x -4, -3 and -2 inside the wide block, and at x 4 on the third block, where the post
            // stands.
            board.block_pos = new[] { Block(Vector3.zero, Vector3.one), Block(new Vector3(-3, 0, 0), new Vector3(6, 6, 1)), Block(new Vector3(4, 0, 0), new Vector3(2, 2, 1)) };
            board.dino_pos = new[] { new GameObject("post") };
            board.dino_pos[0].transform.position = new Vector3(4, 0, 0);
            board.bigboss = new GameObject("boss").AddComponent<gBoss>();
            board.bigboss.transform.position = new Vector3(7, 0, 0);
            board.bigboss.vie = 5;
            // Index 0 of the cost and life tables, the creature kind every test creates.
            board.cost_buy[0] = 2;
            board.biglife[0] = 10;
        });
        return board;
    }

    // The player presses on the creature, carries it to `to` and lets go.
    static void Drag(GameObject creature, Vector3 to)
    {
        // The press starts at the creature's screen position, and the release comes a frame after
        // the pointer moves. The board therefore sees the press, the drag and the drop on separate
        // frames.
        Host.MouseAt(Camera.main.WorldToScreenPoint(creature.transform.position));
        Host.Mouse(0, true);
        Host.Frames(1);
        Host.MouseAt(Camera.main.WorldToScreenPoint(to));
        Host.Frames(1);
        Host.Mouse(0, false);
        Host.Frames(1);
    }

    static unit[] Units() { return Object.FindObjectsOfType<unit>(); }

    [Fact]
    public void Equal_creatures_merge_and_a_big_one_fights_the_boss()
    {
        var board = Board();
        var a = board.create_dino(0, 1, new Vector3(-3, 0, 0));
        var b = board.create_dino(0, 1, new Vector3(-2, 0, 0));
        Host.Seconds(2);
        // Dropping a level-1 creature onto another of the same kind and level leaves a single unit
        // of level 2 and kind 0.
        Drag(a, b.transform.position);
        var merged = Units().Single();
        Assert.Equal(2, merged.lvl);
        Assert.Equal(0, merged.iam);
        // After 1.1 s the merge's scaling has ended at scale 1. The unit's info panel hangs under
        // Canvas_info at the unit's position.
        Host.Seconds(1.1f);
        Assert.Equal(Vector3.one, merged.transform.localScale);
        Assert.Equal(board.Canvas_info.transform, merged.myui.transform.parent);
        Assert.Equal(merged.transform.position, merged.myui.transform.position);

        var c = board.create_dino(0, 1, new Vector3(-4, 0, 0));
        Host.Seconds(2);
        // A level-1 creature dropped on the level-2 one does not merge, so both remain.
        Drag(c, merged.transform.position);
        Assert.Equal(new[] { 1, 2 }, Units().Select(u => u.lvl).OrderBy(l => l));

        var big = board.create_dino(0, 4, new Vector3(4, 0, 0)).GetComponent<unit>();
        Host.Seconds(2);
        // The level-4 creature shows life 12. Its first drop on the boss takes the boss from 5 to
        // 2 and the second destroys it, while the creature is left with vie 10.
        Assert.Equal("12", big.txt_life.text);
        Drag(big.gameObject, board.bigboss.transform.position);
        Host.Seconds(1.1f);
        Assert.Equal(2, board.bigboss.vie);
        Assert.Equal(10, big.vie);
        Drag(big.gameObject, board.bigboss.transform.position);
        Host.Seconds(1.1f);
        Assert.True(board.bigboss == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void A_price_button_pays_with_fire_and_shows_the_next_price()
    {
        Txtevo price = null;
        var board = Board();
        // With cost_buy[0] at 0 and base_cost 10, the first buy costs 10 of the 100 fire, leaving
        // 90, and shows 13 as the next price. Once fire is 12, the button must turn
        // non-interactable after a frame.
        board.cost_buy[0] = 0;
        board.fire = 100;
        Host.Build(() =>
        {
            price = new GameObject("price").AddComponent<Txtevo>();
            price.base_cost = 10;
            new GameObject("text").AddComponent<Text>().transform.SetParent(price.transform);
            new GameObject("button").AddComponent<Button>().transform.SetParent(price.transform);
        });
        Host.Frames(1);
        Assert.True(price.bb.interactable);
        price.buy();
        Assert.Equal(90, board.fire);
        Assert.Equal("13", price.txt.text);
        board.fire = 12;
        Host.Frames(1);
        Assert.False(price.bb.interactable);
        Assert.Empty(Host.Errors);
    }
}
