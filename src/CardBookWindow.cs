/// <summary>
/// Empty WindowBase subclass; start gives it its own inactive child object.
/// </summary>
public class CardBookWindow : WindowBase
{
}
