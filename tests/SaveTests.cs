/*
 * Checks that manage's progress survives through the save folder. One run changes money, levels,
 * an owned character and a global stat, then calls Save_Game. A fresh run, built the same way
 * after Host.Reset and with ES2 pointed at the same per-test folder, must read those values back.
 * HautFait.gamestart is expected to be 1 on the first start and 2 on the second. Without a save,
 * the values set before waking stay as they are.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
    static manage NewManage()
    {
        return Make<manage>("manage", m =>
        {
            m.perso = new List<manage.Stuff> { new manage.Stuff { igot = true }, new manage.Stuff() };
            m.money = 10;
            m.lvl = new[] { 0, 0, 0 };
        });
    }

    [Fact]
    public void Progress_saved_by_manage_loads_in_a_new_run()
    {
        var m = NewManage();
        Host.Frames(1);
        Assert.Equal(1, m.HautFait.gamestart);
        m.money = 1234;
        m.lvl = new[] { 0, 3, 5 };
        m.perso[1].igot = true;
        m.Global_Stat.atk = 42;
        m.Save_Game();

        Host.Reset();
        ES2.Folder = saveFolder;
        var again = NewManage();
        Host.Frames(1);
        Assert.Equal(1234, again.money);
        Assert.Equal(new[] { 0, 3, 5 }, again.lvl);
        Assert.True(again.perso[1].igot);
        Assert.Equal(42, again.Global_Stat.atk);
        Assert.Equal(2, again.HautFait.gamestart);
    }

    [Fact]
    public void Without_a_save_the_inspector_values_stay()
    {
        var m = NewManage();
        Host.Frames(1);
        Assert.Equal(10, m.money);
        Assert.Equal(new[] { 0, 0, 0 }, m.lvl);
        Assert.False(m.perso[1].igot);
    }
}
