using System;
using System.IO;
using Xunit;
using static Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the host's scene on the tests' save and types the host's commands.
public class WindowTests
{
    static StringWriter output;

    static void start()
    {
        output = new StringWriter();
        Console.SetOut(output);
        Program.start("save.txt");
    }

    static string run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        Host.run(commands);
        return output.ToString();
    }

    [Fact]
    public void OpenShowsTheCardAndRefreshesWhenItComesBack()
    {
        start();
        string shown = run("open c1", "show");
        foreach (string line in new[] { "nameLabel: Azure Dragon", "levelLabel: Lv.8/10", "hpLabel: 800", "attackLabel: 250", "talentLabel: Dragon's Might", "soulLabel: Soul of the East", "inlayLabel: [Stone Turtle][-]", "attrLabel: +120 +10 +30", "equipItem0/textLabel: Bronze Sword", "expLabel: 0/800", "greenPillLabel: 2", "pillsTexture3: texture texture/icon/icon_71308", "pillsQualityBg1: sprite qualityIconBg_2", "background: texture texture/backGround/ChouJiang_BeiJing", "buttonPowerUp/textLabel: Power up" })
        {
            Assert.Contains(line, shown);
        }
        Assert.DoesNotContain("buttonInherit", shown);
        Assert.Contains("buttonInherit/textLabel: Take out", run("inlay c1 1 c2", "show"));
        run("window CardBookWindow");
        card("c2").updateExp(650);
        Assert.Contains("levelLabel: Lv.4/10", run("back", "show"));
        Assert.Contains("unknown card zz", run("open zz"));
    }
}
