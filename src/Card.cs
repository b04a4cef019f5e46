/*
 * Holds one saved card. The constructor reads the record and fetches the card's sample row by sid,
 * which supplies the name, talent, soul, quality, experience table and maximum level. The level is
 * derived from experience and capped at the sample maximum; setLevel overrides it until the next
 * updateExp. state is a bit set.
 */
using System;

// A card from the save: card|uid|sid|exp|state|equipUids|inlayUids (inlay slot "0" = empty).
public class Card
{
    public string uid;
    public int sid;
    public string name;
    public string talent;
    public string soul;
    public bool IsShowInfo;
    public string[] equips;
    public string[] inlayUids;
    long exp;
    int state;
    int level;
    string[] sample;

    public Card(string[] record)
    {
        uid = record[1];
        sid = StringKit.toInt(record[2]);
        state = StringKit.toInt(record[4]);
        equips = record[5].Split(',', StringSplitOptions.RemoveEmptyEntries);
        inlayUids = record[6].Split(',', StringSplitOptions.RemoveEmptyEntries);
        sample = CardSampleManager.Instance.getCardSampleBySid(sid);
        name = sample[1];
        talent = sample[8];
        soul = sample[9];
        // This runs last because it reads sample through getEXPSid and getMyMaxLevel.
        updateExp(long.Parse(record[3]));
    }

    public int getQualityId()
    {
        return StringKit.toInt(sample[2]);
    }

    public int getEXPSid()
    {
        return StringKit.toInt(sample[3]);
    }

    public int getMyMaxLevel()
    {
        return StringKit.toInt(sample[4]);
    }

    public long getEXP()
    {
        return exp;
    }

    public void updateExp(long exp)
    {
        this.exp = exp;
        // For example, experience that reaches level 12 on a card whose maximum is 10 gives level
        // 10.
        level = Math.Min(EXPSampleManager.Instance.getLevel(getEXPSid(), exp), getMyMaxLevel());
    }

    public int getLevel()
    {
        return level;
    }

    public void setLevel(int level)
    {
        this.level = level;
    }

    // Type 1 hp, 2 attack, 3 defence: the card's base times its level, plus its worn equipment.
    public int getAttr(int type)
    {
        // Sample fields 5 to 7 hold the per-level base values, so type 2 reads field 6. Every worn
        // equipment uid must exist in storage.
        int attr = StringKit.toInt(sample[4 + type]) * level;
        foreach (string equipUid in equips)
        {
            attr += StorageManagerment.Instance.getEquip(equipUid).getAttr(type);
        }
        return attr;
    }

    public string[] getEquips()
    {
        // An empty list is returned as null.
        return equips.Length == 0 ? null : equips;
    }

    public bool checkState(int state)
    {
        // This is true only when every bit in the mask is set; for example, state 5 with mask 4 is
        // true, but with mask 6 it is false.
        return (this.state & state) == state;
    }

    public void addState(int state)
    {
        this.state |= state;
    }

    public void delState(int state)
    {
        this.state &= ~state;
    }

    public string getInlayCardUid(int index)
    {
        return inlayUids[index];
    }

    public void setInlayCardUid(string uid, int index)
    {
        inlayUids[index] = uid;
    }

    public bool isMainCard()
    {
        return uid == UserManager.Instance.self.mainCardUid;
    }
}
