/// <summary>
/// isMyCard is true when storage holds a card with this card's uid.
/// </summary>
public class CardManagerment
{
    public static CardManagerment Instance = new CardManagerment();

    public bool isMyCard(Card card)
    {
        return StorageManagerment.Instance.getRole(card.uid) != null;
    }
}
