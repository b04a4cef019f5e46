/// <summary>
/// A window whose init shows the given card's talent text.
/// </summary>
public class TalentSkillViewWindow : WindowBase
{
    public UILabel talentLabel;

    public void init(Card card)
    {
        talentLabel.text = card.talent;
    }
}
