using Xunit;
using static Host;

// The tests' save: the main card c1 holds c3 (state 4) in slot 0 of two; c2 is in no slot.
public class NavigationTests
{
    static T window<T>() where T : WindowBase
    {
        return UiManager.Instance.getWindow<T>();
    }

    [Fact]
    public void CloseGoesBackToTheCardBookElseTheCardStoreElseJustCloses()
    {
        start("window CardBookWindow", "open c2", "click close");
        Assert.True(window<CardBookWindow>().gameObject.activeSelf);
        Assert.Null(book());
        Assert.False(MaskWindow.locked);
        start("window CardStoreWindow", "open c2", "click close");
        Assert.True(window<CardStoreWindow>().gameObject.activeSelf);
        start("open c2", "click close");
        Assert.Empty(UiManager.Instance.windows);
    }

    [Fact]
    public void LingHaiOpensButNotWhileTheUIIsLocked()
    {
        start("open c2");
        MaskWindow.LockUI();
        run("click linghai");
        Assert.Null(window<LingHaiWindow>());
        MaskWindow.UnlockUI();
        run("click linghai");
        Assert.Equal(0, window<LingHaiWindow>().type);
        Assert.False(MaskWindow.locked);
    }

    [Fact]
    public void TakeOutEmptiesTheSlot()
    {
        start("window CardBookWindow", "inlay c1 0 c3", "click buttonInherit");
        Assert.Equal("0", card("c1").getInlayCardUid(0));
        Assert.False(card("c3").checkState(4));
        Assert.Null(book());
        Assert.False(MaskWindow.locked);
    }

    [Fact]
    public void InlayPutsTheCardIntoTheSlotOrChoosesAnother()
    {
        start("inlay c1 0 c2", "click buttonOther");
        Assert.Equal("c2", card("c1").getInlayCardUid(0));
        Assert.True(card("c2").checkState(4));
        Assert.False(card("c3").checkState(4));
        Assert.Null(book());
        start("inlay c1 1 c3", "click buttonOther");
        Assert.Equal("0", card("c1").getInlayCardUid(1));
        Assert.Null(book());
        Assert.Equal(new[] { 6, 2 }, new[] { window<IntensifyCardChooseWindow>().type, window<IntensifyCardChooseWindow>().source });
    }

    [Fact]
    public void PowerUpOpensIntensifyInModeSevenForTheMainCard()
    {
        start("open c1", "click buttonPowerUp");
        Assert.Equal(7, window<IntensifyCardWindow>().type);
        Assert.Same(card("c1"), IntensifyCardManager.Instance.mainCard);
        run("open c2", "click buttonPowerUp");
        Assert.Equal(3, window<IntensifyCardWindow>().type);
    }

    [Fact]
    public void SoulTogglesAndTalentViewShowsThisCardsTalent()
    {
        start("open c2", "click buttonSoul");
        Assert.False(book().cardSoulContent.soulLabel.gameObject.activeSelf);
        run("click buttonSoul");
        Assert.True(book().cardSoulContent.soulLabel.gameObject.activeSelf);
        run("click buttonTalentView");
        Assert.Equal(card("c2").talent, window<TalentSkillViewWindow>().talentLabel.text);
    }
}
