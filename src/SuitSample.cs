/// <summary>
/// A suit's type, read from the suit table.
/// </summary>
public class SuitSample
{
    public int type;
}
