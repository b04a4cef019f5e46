using Xunit;
using static Host;

// The tests' save: c2 at Lv.3 with 350 exp (50/300), the main card c1 at Lv.8; pills green 2 (100),
// blue 1 (300), purple 2 (1000).
public class PillTests
{
    static int held(int sid)
    {
        return StorageManagerment.Instance.getPropNum(sid);
    }

    static long exp(string uid)
    {
        return card(uid).getEXP();
    }

    [Fact]
    public void OnePillRaisesExperienceAndLevel()
    {
        start("open c2", "pill 2");
        Assert.Equal(0, held(71307));
        Assert.Equal("0", book().bluePillLabel.text);
        Assert.Equal("50/400", book().expLabel.text);
        Assert.Equal("Lv.4/10", book().cardLv.text);
        Assert.Equal("Lv.4/10", book().inlayAttrContent.levelLabel.text);
        Assert.Equal("Effect/UiEffect/levelupEffect", book().inlayAttrContent.qualityTexture.transform.GetChild(0).gameObject.name);
    }

    [Fact]
    public void HoldPreviewsThenSpendsOnRelease()
    {
        start("open c2");
        book().LongUseOnePill(1);
        Assert.Equal("150/300", book().expLabel.text);
        Assert.Equal("1", book().greenPillLabel.text);
        Assert.Equal(2, held(71306));
        book().LongUsePills();
        Assert.Equal(450, exp("c2"));
        Assert.Equal(1, held(71306));
        // One purple pill fills the level, so it is spent at once and the release sends nothing more.
        start("open c2", "hold 3 1");
        Assert.Equal(1350, exp("c2"));
        Assert.Equal(1, held(71308));
    }

    [Fact]
    public void AllPillsOfAGrade()
    {
        start("open c2", "all 1");
        Assert.Equal(0, held(71306));
        Assert.Equal("250/300", book().expLabel.text);
    }

    [Fact]
    public void UpOneLevelSpendsGreenFirstAndRoundsUp()
    {
        start("open c2", "click upOneLevel");
        Assert.Equal(0, held(71306));
        Assert.Equal(0, held(71307));
        Assert.Equal(2, held(71308));
        Assert.Equal("Lv.4/10", book().cardLv.text);
        Assert.False(MaskWindow.locked);
    }

    [Fact]
    public void UpOneLevelPlanWithoutGreenOrWithGreenAndBlueShort()
    {
        start();
        StorageManagerment.Instance.getProp(71306).num = 0;
        run("open c2", "click upOneLevel");
        Assert.Equal(650, exp("c2"));
        Assert.Equal(0, held(71307));

        start();
        card("c2").updateExp(1500);
        run("open c2", "click upOneLevel");
        Assert.Equal(3000, exp("c2"));
        Assert.Equal(new[] { 0, 0, 1 }, new[] { held(71306), held(71307), held(71308) });
    }

    [Fact]
    public void Refusals()
    {
        start();
        card("c3").updateExp(1000);
        run("open c3", "pill 1");
        Assert.Equal("This card is at its highest level", message());

        start();
        card("c2").updateExp(2700);
        run("open c2", "pill 3");
        Assert.Equal("MAX", book().expLabel.text);
        run("pill 1");
        Assert.Equal("This card cannot rise above the main card's level", message());
        Assert.Equal(2, held(71306));

        start("open c2", "all 1", "pill 1");
        Assert.Equal("You have no green experience pill", message());
        run("hold 1 1");
        Assert.Equal("You have no green experience pill", message());
        StorageManagerment.Instance.getProp(71307).num = 0;
        StorageManagerment.Instance.getProp(71308).num = 0;
        run("open c2", "click upOneLevel");
        Assert.Equal("Your pills are not enough for one level", message());
    }
}
