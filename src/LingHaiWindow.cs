/// <summary>
/// A window that only stores the type given to init.
/// </summary>
public class LingHaiWindow : WindowBase
{
    public int type;

    public void init(int type)
    {
        this.type = type;
    }
}
