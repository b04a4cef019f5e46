// The rows of card.txt and equip.txt.
public class CardSampleManager
{
    public static CardSampleManager Instance = new CardSampleManager();

    /// <summary>
    /// Rows are keyed by sid as text, and a sid with no row makes the dictionary indexer throw.
    /// </summary>
    public string[] getCardSampleBySid(int sid)
    {
        return ConfigReader.read("card")[sid.ToString()];
    }

    public string[] getEquipSampleBySid(int sid)
    {
        return ConfigReader.read("equip")[sid.ToString()];
    }
}
