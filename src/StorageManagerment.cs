/*
 * Holds the player's cards by uid, equipment in record order and props by sid. init clears all
 * three first, so a later login replaces everything, and it ignores record kinds it does not know.
 * Lookups return null when nothing matches, and getPropNum returns 0.
 */
using System.Collections;
using System.Collections.Generic;

// The player's things, filled from the records that the server hands over at login.
public class StorageManagerment
{
    public static StorageManagerment Instance = new StorageManagerment();
    Dictionary<string, Card> roles = new Dictionary<string, Card>();
    ArrayList equips = new ArrayList();
    Dictionary<int, Prop> props = new Dictionary<int, Prop>();

    public void init(List<string[]> records)
    {
        roles.Clear();
        equips.Clear();
        props.Clear();
        foreach (string[] record in records)
        {
            if (record[0] == "user")
            {
                UserManager.Instance.self.mainCardUid = record[1];
                GuideManager.Instance.setStep(StringKit.toInt(record[2]));
            }
            else if (record[0] == "card")
            {
                // Card reads its sample row while being built, so an unknown sid throws here. A
                // repeated uid keeps the last card.
                roles[record[1]] = new Card(record);
            }
            else if (record[0] == "equip")
            {
                equips.Add(new Equip(record));
            }
            else if (record[0] == "prop")
            {
                // The record is prop|sid|num; a repeated sid keeps the last count.
                props[StringKit.toInt(record[1])] = new Prop(StringKit.toInt(record[1]), StringKit.toInt(record[2]));
            }
        }
    }

    public Card getRole(string uid)
    {
        Card card;
        roles.TryGetValue(uid, out card);
        return card;
    }

    public Equip getEquip(string uid)
    {
        // This is a linear search, and the first equipment with the uid is returned.
        foreach (Equip equip in equips)
        {
            if (equip.uid == uid)
            {
                return equip;
            }
        }
        return null;
    }

    public Prop getProp(int sid)
    {
        Prop prop;
        props.TryGetValue(sid, out prop);
        return prop;
    }

    public int getPropNum(int sid)
    {
        Prop prop = getProp(sid);
        return prop == null ? 0 : prop.num;
    }

    public ArrayList getAllEquip()
    {
        return equips;
    }
}
