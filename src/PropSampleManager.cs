/// <summary>
/// Builds a new PropSample on each call from fields 2, 3 and 4 of the prop table row for sid.
/// </summary>
public class PropSampleManager
{
    public static PropSampleManager Instance = new PropSampleManager();

    public PropSample getPropSampleBySid(int sid)
    {
        string[] row = ConfigReader.read("prop")[sid.ToString()];
        return new PropSample { iconId = StringKit.toInt(row[2]), qualityId = StringKit.toInt(row[3]), effectValue = StringKit.toInt(row[4]) };
    }
}
