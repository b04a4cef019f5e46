using System.Linq;

// A piece of equipment from the save: equip|uid|sid|state (state bit 1: worn).
public class Equip
{
    public string uid;
    public int sid;
    public int state;
    public string name;
    string[] sample;

    public Equip(string[] record)
    {
        uid = record[1];
        sid = StringKit.toInt(record[2]);
        state = StringKit.toInt(record[3]);
        sample = CardSampleManager.Instance.getEquipSampleBySid(sid);
        name = sample[1];
    }

    public int getIconId()
    {
        return StringKit.toInt(sample[2]);
    }

    public int getPartId()
    {
        return StringKit.toInt(sample[3]);
    }

    public int getQualityId()
    {
        return StringKit.toInt(sample[4]);
    }

    public int getSuitSid()
    {
        return StringKit.toInt(sample[5]);
    }

    // Type 1 hp, 2 attack, 3 defence.
    public int getAttr(int type)
    {
        return StringKit.toInt(sample[5 + type]);
    }

    public int getPower()
    {
        return getAttr(1) + getAttr(2) + getAttr(3);
    }

    // An empty list of card sids lets any card wear it.
    public bool isPutOn(int cardSid)
    {
        return sample[9] == "" || sample[9].Split(',').Contains(cardSid.ToString());
    }
}
