// Stand-in for the game's server: not the server, a local class that answers at once. It keeps
// nothing; login hands over the save's records, and where an answer depends on the player's
// things it reads the client's storage, as the real server reads its database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class GameServer
{
    public static List<string[]> login(string savePath)
    {
        return File.ReadAllLines(savePath).Where(line => line.Trim() != "").Select(line => line.Trim().Split('|')).ToList();
    }

    public static bool inlay(string mainCardUid, string inlayCardUid, int index)
    {
        return StorageManagerment.Instance.getRole(mainCardUid) != null;
    }

    // How many pills are used: at most the number held.
    public static int useProp(int sid, int num, string cardUid)
    {
        return Math.Min(num, StorageManagerment.Instance.getPropNum(sid));
    }

    // The equipment the card wears after the change: per part, the strongest unworn piece that the
    // card may wear, where it beats what is worn.
    public static string[] equipOneKey(string cardUid)
    {
        Card card = StorageManagerment.Instance.getRole(cardUid);
        Equip[] best = new Equip[6];
        foreach (string uid in card.getEquips() ?? new string[0])
        {
            Equip worn = StorageManagerment.Instance.getEquip(uid);
            best[worn.getPartId()] = worn;
        }
        foreach (Equip equip in StorageManagerment.Instance.getAllEquip())
        {
            int part = equip.getPartId();
            if ((equip.state & 1) == 0 && equip.isPutOn(card.sid) && (best[part] == null || equip.getPower() > best[part].getPower()))
            {
                best[part] = equip;
            }
        }
        return best.Where(equip => equip != null).Select(equip => equip.uid).ToArray();
    }
}
