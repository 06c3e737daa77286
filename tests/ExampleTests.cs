/*
 * Feeds a scripted session of typed commands to Program.Main and expects the menu to show Stage2
 * open and the saved stage to be 2.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ExampleTests : SceneTest
{
    [Fact]
    public void ClearingTheStageUnlocksStage2InTheMenu()
    {
        Console.SetIn(new StringReader("wait 3\ntap Start\ntap Stage1\ntap Drawer\ntap Door\nwait 1\ntap Menu\nwait 0.1\nlook\nquit\n"));
        Program.Main();
        Assert.Contains("  Stage2 [button]\n    open\n", log.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt("stage"));
    }
}
