/*
 * Drives the customisation preview through ChangeLook. Each test builds the character with
 * Character and lets a tenth of a second pass so the component has started. It then steps or sets
 * masks and skins and checks what hangs under the head and which material the body wears. The
 * first test also wires a fast_button panel whose buttons and sliders act on the same ChangeLook
 * and manage. The second adds a weapon-mode ChangeLook and a HideBylvl list, the third a hideList,
 * and every test ends by requiring no logged errors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LookTests : Play
{
    manage m;
    ChangeLook look;
    SkinnedMeshRenderer skin;
    GameObject head;
    /// <summary>
    /// Two skins in order. The tests compare skin.material by reference against these: index 0 is
    /// expected at start and index 1 after the colour button.
    /// </summary>
    Material[] mats = { new Material { name = "pale" }, new Material { name = "dark" } };

    // The preview character of the customisation screen: a skinned body, a head, three mask prefabs, two skins.
    void Character()
    {
        m = Make<manage>("manage");
        GameObject[] masks;
        // Made inside Host.Assets, so they act as prefabs to clone. The head receives copies named
        // with (Clone), which is what Masks finds.
        using (Host.Assets()) masks = new[] { new GameObject("mask0"), new GameObject("mask1"), new GameObject("mask2") };
        Host.Build(() =>
        {
            look = new GameObject("hero").AddComponent<ChangeLook>();
            skin = new GameObject("body").AddComponent<SkinnedMeshRenderer>();
            skin.transform.SetParent(look.transform);
            head = new GameObject("head");
            head.transform.SetParent(look.transform);
            look.head = head;
            look.obj_mask = masks;
            look.mat = mats;
            // Three blend shapes. The panel test expects sliders named 0 and 1, and the one named
            // 1 labelled fat, the shape at that index.
            look.mesh = new Mesh { blendShapeNames = { "base", "fat", "muscle" } };
        });
    }

    string[] Masks(GameObject on)
    {
        // Lists by name every mask found under on, itself included, so an empty result means no
        // mask is worn.
        return on.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("mask")).Select(t => t.name).ToArray();
    }

    [Fact]
    public void ChangeLook_steps_masks_and_skins_and_the_panel_sliders_set_the_body()
    {
        Character();
        Button buymask = null, buycolor = null;
        GameObject root = null;
        // The slider template starts inactive and carries a Text label. The test then expects
        // copies of it under root, named by index.
        Make<fast_button>("panel", f =>
        {
            buymask = f.buymask = new GameObject("buymask").AddComponent<Button>();
            buycolor = f.buycolor = new GameObject("buycolor").AddComponent<Button>();
            root = f.root = new GameObject("sliders");
            f.slid = new GameObject("slider").AddComponent<Slider>();
            f.slid.maxValue = 100;
            new GameObject("label").AddComponent<Text>().transform.SetParent(f.slid.transform);
            f.slid.gameObject.SetActive(false);
        });
        Host.Seconds(0.1f);
        // Before any change the body wears the first skin.
        Assert.Same(mats[0], skin.material);

        // Three forward steps over three masks come back round to mask0 with inweapon 0. One
        // backward step from there wraps to mask2 with inweapon 2, so manage.inweapon follows the
        // worn mask's index.
        look.change_mask();
        look.change_mask();
        look.change_mask();
        Host.Frames(1);
        Assert.Equal(new[] { "mask0(Clone)" }, Masks(head));
        Assert.Equal(0, m.inweapon);
        look.change_mask_moin();
        Host.Frames(1);
        Assert.Equal(new[] { "mask2(Clone)" }, Masks(head));
        Assert.Equal(2, m.inweapon);

        // The mask button takes the mask off, which shows as inweapon -1. The colour button then
        // moves inperso to 1 and the body to the second skin.
        buymask.onClick.Invoke();
        Host.Frames(1);
        Assert.Empty(Masks(look.gameObject));
        Assert.Equal(-1, m.inweapon);
        buycolor.onClick.Invoke();
        Assert.Equal(1, m.inperso);
        Assert.Same(mats[1], skin.material);

        Assert.Equal(new[] { "0", "1" }, root.GetComponentsInChildren<Slider>().Select(s => s.name));
        Assert.Equal("fat", root.transform.Find("1").GetComponentInChildren<Text>().text);
        // Moving slider 1 to 40 sets blend shape 1 on the body and stores 40 in look.blend[1].
        root.transform.Find("1").GetComponent<Slider>().value = 40;
        Assert.Equal(40f, skin.GetBlendShapeWeight(1));
        Assert.Equal(40, look.blend[1]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void With_the_mask_taken_off_a_weapon_look_and_a_weapon_list_start_showing_none()
    {
        Character();
        Host.Seconds(0.1f);
        // destroy_mask runs before the weapon icon and list exist, so both must start from the
        // no-mask state: every weapon object inactive and no sprite.
        look.destroy_mask();
        var icon = Make<ChangeLook>("icon", c =>
        {
            c.inweapon = true;
            c.obj_mask = new[] { new GameObject("w0"), new GameObject("w1") };
            foreach (var w in c.obj_mask) w.SetActive(false);
            c.img = c.gameObject.AddComponent<Image>();
            c.spr = new[] { new Sprite(), new Sprite() };
        });
        var list = Make<HideBylvl>("weapons", h => { h.bylvl = false; h.byweapon = true; h.obj = new[] { new GameObject("h0"), new GameObject("h1") }; });
        Host.Seconds(0.1f);
        Assert.Empty(Host.Errors);
        Assert.DoesNotContain(icon.obj_mask.Concat(list.obj), g => g.activeSelf);
        Assert.Null(icon.img.sprite);
    }

    [Fact]
    public void Set_mask_minus_one_takes_the_mask_off_and_hideList_shows_one_of_each_list()
    {
        Character();
        Host.Seconds(0.1f);
        look.set_mask(1);
        Host.Frames(1);
        Assert.Equal(new[] { "mask1(Clone)" }, Masks(look.gameObject));
        look.set_mask(-1);
        Host.Frames(1);
        Assert.Empty(Masks(look.gameObject));
        // Compared with == rather than Assert.Null so that Unity's destroyed-object equality
        // counts a removed mask as null.
        Assert.True(look.gotmask == null);

        var hide = Make<hideList>("variants", h =>
        {
            // Uses reflection to give each public List<GameObject> field whose name starts with on
            // two objects. The count of 7 below assumes these are on1 to on7.
            foreach (var f in typeof(hideList).GetFields().Where(f => f.Name.StartsWith("on") && f.FieldType == typeof(List<GameObject>)))
                f.SetValue(h, new List<GameObject> { new GameObject(f.Name + "a"), new GameObject(f.Name + "b") });
        });
        // create must leave exactly one object active in each list: seven in total, and one of
        // them in on7.
        hide.create();
        Assert.Equal(7, hide.on1.Concat(hide.on2).Concat(hide.on3).Concat(hide.on4).Concat(hide.on5).Concat(hide.on6).Concat(hide.on7).Count(g => g.activeSelf));
        Assert.Single(hide.on7, g => g.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
