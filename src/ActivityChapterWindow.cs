/// <summary>
/// Empty WindowBase subclass; start still gives it its own inactive child object.
/// </summary>
public class ActivityChapterWindow : WindowBase
{
}
