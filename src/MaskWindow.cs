// The lock over the whole UI: a button click is ignored while it is locked.
public class MaskWindow
{
    public static bool locked;

    public static void LockUI()
    {
        locked = true;
    }

    public static void UnlockUI()
    {
        locked = false;
    }
}
