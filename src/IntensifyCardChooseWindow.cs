/// <summary>
/// A window that only stores the type and source given to initWindow.
/// </summary>
public class IntensifyCardChooseWindow : WindowBase
{
    public int type;
    public int source;

    public void initWindow(int type, int source)
    {
        this.type = type;
        this.source = source;
    }
}
