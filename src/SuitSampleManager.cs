/// <summary>
/// Builds a SuitSample whose type is field 1 of the suit row for sid.
/// </summary>
public class SuitSampleManager
{
    public static SuitSampleManager Instance = new SuitSampleManager();

    public SuitSample getSuitSampleBySid(int sid)
    {
        return new SuitSample { type = StringKit.toInt(ConfigReader.read("suit")[sid.ToString()][1]) };
    }
}
