/// <summary>
/// A window holding the type that intoIntensify sets when it opens it.
/// </summary>
public class IntensifyCardWindow : WindowBase
{
    public int type;
}
