// The main card that a card is being inlaid into; null outside the inlay screen.
public class InlayCardManagerment
{
    public static InlayCardManagerment Instance = new InlayCardManagerment();
    Card mainCard;

    public Card getMainCard()
    {
        return mainCard;
    }

    public void setMainCard(Card card)
    {
        mainCard = card;
    }
}
