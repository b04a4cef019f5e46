using System.Collections.Generic;
using System.Linq;

public class EquipOneKeyFPort
{
    // Puts the server's choice on the card, sets state bit 1 on what is worn and clears it on what
    // came off, and calls back with the attribute changes and type 1 when it only filled empty parts,
    // 2 when it only replaced, 3 for both.
    public void access(string cardUid, CallAttr callback)
    {
        Card card = StorageManagerment.Instance.getRole(cardUid);
        string[] oldEquips = card.equips;
        int[] oldAttrs = { 0, card.getAttr(1), card.getAttr(2), card.getAttr(3) };
        card.equips = GameServer.equipOneKey(cardUid);
        foreach (string uid in oldEquips)
        {
            StorageManagerment.Instance.getEquip(uid).state &= ~1;
        }
        foreach (string uid in card.equips)
        {
            StorageManagerment.Instance.getEquip(uid).state |= 1;
        }
        int removed = oldEquips.Count(uid => !card.equips.Contains(uid));
        int added = card.equips.Count(uid => !oldEquips.Contains(uid));
        List<AttrChange> changes = new List<AttrChange>();
        for (int type = 1; type <= 3; type++)
        {
            changes.Add(new AttrChange { type = type, num = card.getAttr(type) - oldAttrs[type] });
        }
        callback(changes, (added > removed ? 1 : 0) + (removed > 0 ? 2 : 0));
    }
}
