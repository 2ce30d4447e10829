/*
 * Tests small helpers: PropertyReader reading, setting and listing members by name on a nested
 * Sheet, test_void reading a member by the name held in easy, the GetMethods extensions,
 * Helpme.proche, Rand, HideBylvl.ShuffleArray and LayerMask.Contains.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class HelpersTests : Play
{
    class Sheet : PropertyReader
    {
        public int hp = 3;
        public string Title { get; set; }
    }

    static GameObject At(string name, float x)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, 0);
        return go;
    }

    [Fact]
    public void Reflection_reads_and_sets_by_name_finds_methods_and_binds_the_super_delegate()
    {
        var sheet = new Sheet();
        sheet.setValue("Title", "knight");
        Assert.Equal("knight", sheet.getValue("Title"));
        Assert.Contains(sheet.getFields(), v => v.name == "hp" && v.type == typeof(int));
        Assert.Contains(sheet.getProperties(), v => v.name == "Title" && v.type == typeof(string));

        // After one frame delint is expected to return 9, the value of Check, the member that easy
        // names.
        var t = Make<test_void>("timer", x => { x.easy = "Check"; x.Check = 9; });
        Host.Frames(1);
        Assert.Equal(9, t.delint());
        var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        // DeclaredOnly leaves out inherited methods. Only ReTurn returns int when no parameter
        // types are given, and no method matches a single int parameter.
        Assert.Equal(new[] { "ReTurn" }, t.gameObject.GetMethods(typeof(int), null, flags).Select(m => m.Name));
        Assert.Empty(t.GetMethods(typeof(int), new[] { typeof(int) }, flags));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Picking_finds_the_nearest_within_1000_a_random_element_and_the_mask_layers()
    {
        var all = new List<GameObject> { At("far", 30), At("near", -2), At("mid", 10) };
        Assert.Equal("near", Helpme.proche(all, Vector3.zero).name);
        // From x 2000 the nearest object, at 30, is 1970 away, past the 1000 limit, so nothing is
        // returned.
        Assert.Null(Helpme.proche(all, new Vector3(2000, 0, 0)));

        var arr = all.ToArray();
        Assert.Contains(arr.Rand(), arr);
        Assert.Contains(all.Rand(), all);
        HideBylvl.ShuffleArray(arr);
        // Shuffling only reorders the array, so both sides match once sorted by name.
        Assert.Equal(all.OrderBy(g => g.name), arr.OrderBy(g => g.name));

        // Bits 3 and 5 give 40; layer 4's bit is clear.
        LayerMask mask = (1 << 3) | (1 << 5);
        Assert.True(mask.Contains(3));
        Assert.True(mask.Contains(5));
        Assert.False(mask.Contains(4));
    }
}
