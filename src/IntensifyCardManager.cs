// What the inlay and power-up screens hand on: the slot and card being inlaid, and the card to power up.
public class IntensifyCardManager
{
    public static IntensifyCardManager Instance = new IntensifyCardManager();
    public int inlayIndex;
    public Card inlayCard;
    public Card mainCard;

    public void setMainCard(Card card)
    {
        mainCard = card;
    }

    public void intoIntensify(int type)
    {
        UiManager.Instance.openWindow<IntensifyCardWindow>((win) =>
        {
            win.type = type;
        });
    }

    // No food card is chosen anywhere in this project, so there is none to clear.
    public void clearFoodCard()
    {
    }
}
