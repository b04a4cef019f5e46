using Xunit;
using static Host;

// The tests' save: c2 (Fire Fox, Lv.3) wears e2 Leather Armour; c1 wears e1 Bronze Sword; in the bag
// e3 Dragon Blade (not for c2), e4 Dragon Armour and e5 Jade Ring.
public class EquipTests
{
    static Equip equip(string uid)
    {
        return StorageManagerment.Instance.getEquip(uid);
    }

    [Fact]
    public void OneKeyEquipPutsOnTheBetterGear()
    {
        start();
        GuideManager.Instance.setStep(123004000);
        run("open c2", "click buttonOneKeyEquips");
        Assert.Equal(new[] { "e4", "e5" }, card("c2").equips);
        Assert.Equal(new[] { 0, 1, 1 }, new[] { equip("e2").state, equip("e4").state, equip("e5").state });
        Assert.Equal("Dragon Armour", book().equipItem[1].textLabel.text);
        Assert.Equal("Jade Ring", book().equipItem[3].textLabel.text);
        Assert.Equal("320", book().inlayAttrContent.hpLabel.text);
        Assert.Equal("Equipment put on and replaced", message());
        Assert.True(GuideManager.Instance.isEqualStep(123004001));
        Assert.False(book().skillUpEffect2.activeSelf);
        run("wait");
        Assert.Equal("Up: HP 50", book().msgPoint.GetChild(0).GetComponent<UILabel>().text);
        run("wait", "wait");
        Assert.Equal(2, book().msgPoint.childCount);
        Assert.Equal("Up: Defence 20", book().msgPoint.GetChild(1).GetComponent<UILabel>().text);
    }

    [Fact]
    public void WithoutBetterGear()
    {
        start();
        run("open c2", "click buttonOneKeyEquips");
        GuideManager.Instance.setStep(123004000);
        run("click buttonOneKeyEquips");
        Assert.True(GuideManager.Instance.isEqualStep(123004001));
        Assert.Equal("Tap an equipment slot to see what it holds", message());
        GuideManager.Instance.setStep(123004002);
        run("click buttonOneKeyEquips");
        Assert.True(GuideManager.Instance.isEqualStep(123005000));
        GuideManager.Instance.setStep(0);
        run("window MissionMainWindow", "open c2", "click buttonOneKeyEquips");
        Assert.Equal("There is no better equipment; win some in the dungeons", message());

        start();
        run("open c2", "click buttonOneKeyEquips", "click buttonOneKeyEquips");
        Assert.Equal("There is no better equipment; win some in the dungeons", UiManager.Instance.getWindow<MessageWindow>().messageLabel.text);
        run("click button2");
        Assert.Null(UiManager.Instance.getWindow<MessageWindow>());
        Assert.False(MaskWindow.locked);
        run("click buttonOneKeyEquips", "click button1");
        Assert.Equal(MainMenuWindow.State.FUBEN, UiManager.Instance.getWindow<MainMenuWindow>().state);
        Assert.False(book().gameObject.activeSelf);
    }

    [Fact]
    public void BetterGearRule()
    {
        start();
        equip("e4").state = 1;
        run("open c2", "click buttonOneKeyEquips");
        Assert.Equal("Equipment put on the empty parts", message());

        start();
        equip("e5").state = 1;
        run("open c2", "click buttonOneKeyEquips");
        Assert.Equal("Better equipment replaced the old", message());

        start();
        card("c2").equips = new[] { "e4" };
        equip("e2").state = 0;
        equip("e4").state = 1;
        equip("e5").state = 1;
        run("open c2", "click buttonOneKeyEquips");
        Assert.NotNull(UiManager.Instance.getWindow<MessageWindow>());

        start();
        equip("e4").state = 1;
        equip("e5").state = 1;
        run("open c2", "click buttonOneKeyEquips");
        Assert.NotNull(UiManager.Instance.getWindow<MessageWindow>());
        run("click button2", "open c1", "click buttonOneKeyEquips");
        Assert.Equal("Dragon Blade", book().equipItem[0].textLabel.text);
    }

    [Fact]
    public void ShowTypes()
    {
        start();
        run("open c1 5 e3 e4 e5");
        Assert.Equal(new[] { "Dragon Blade", "Dragon Armour", null, "Jade Ring", null }, System.Array.ConvertAll(book().equipItem, slot => slot.textLabel.text));
        Assert.Equal("Effect/UiEffect/suit_1", book().equipItem[1].transform.GetChild(3).gameObject.name);
        Assert.Equal(3, book().equipItem[3].transform.childCount);
        Assert.Equal(100, book().equipItem[0].source);
        run("open c1 12");
        Assert.Equal("Bronze Sword", book().equipItem[0].textLabel.text);
        Assert.Equal(3, book().equipItem[0].transform.childCount);
        Assert.Equal(100, book().equipItem[0].source);
        run("open c1");
        Assert.Equal(2, book().equipItem[0].source);
    }
}
