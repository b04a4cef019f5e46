using System;
using System.Linq;

// exp.txt holds, per expSid, the total experience that reaches level 2, 3, ...
public class EXPSampleManager
{
    public static EXPSampleManager Instance = new EXPSampleManager();

    long[] getExps(int expSid)
    {
        return ConfigReader.read("exp")[expSid.ToString()][1].Split(',').Select(long.Parse).ToArray();
    }

    public int getLevel(int expSid, long exp)
    {
        return 1 + getExps(expSid).Count(levelExp => levelExp <= exp);
    }

    // The total experience that reaches the level; past the table, that of its last level.
    long getLevelExp(int expSid, int level)
    {
        long[] exps = getExps(expSid);
        return level < 2 ? 0 : exps[Math.Min(level, exps.Length + 1) - 2];
    }

    // The experience gained inside the current level.
    public long getNowEXPShow(int expSid, long exp)
    {
        return exp - getLevelExp(expSid, getLevel(expSid, exp));
    }

    // The experience that the current level takes.
    public long getMaxEXPShow(int expSid, long exp)
    {
        int level = getLevel(expSid, exp);
        return getLevelExp(expSid, level + 1) - getLevelExp(expSid, level);
    }
}
