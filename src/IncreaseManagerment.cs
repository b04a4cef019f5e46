/*
 * getAllEquips returns storage's own equipment list, so changes to it change storage.
 */
using System.Collections;

public class IncreaseManagerment
{
    public static IncreaseManagerment Instance = new IncreaseManagerment();

    public ArrayList getAllEquips()
    {
        return StorageManagerment.Instance.getAllEquip();
    }
}
