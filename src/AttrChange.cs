/// <summary>
/// A change of num in one attribute; typeToString reads its name from the language table, for
/// example under the key attr2.
/// </summary>
public class AttrChange
{
    // 1 hp, 2 attack, 3 defence.
    public int type;
    public int num;

    public string typeToString()
    {
        return LanguageConfigManager.Instance.getLanguage("attr" + type);
    }
}
