/// <summary>
/// Tells a MessageWindow callback which button was pressed: 1 or 2.
/// </summary>
public class MessageHandle
{
    public int buttonID;
}
