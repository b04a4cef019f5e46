/// <summary>
/// The icon, quality and effect value taken from one prop table row.
/// </summary>
public class PropSample
{
    public int iconId;
    public int qualityId;
    public int effectValue;
}
