public class StringKit
{
    // 0 where the text is no number.
    public static int toInt(string text)
    {
        int value;
        int.TryParse(text, out value);
        return value;
    }
}
