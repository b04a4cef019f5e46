public class LanguageConfigManager
{
    public static LanguageConfigManager Instance = new LanguageConfigManager();

    // A key that the language table lacks shows as itself.
    public string getLanguage(string key)
    {
        string[] row;
        return ConfigReader.read("language").TryGetValue(key, out row) ? row[1] : key;
    }
}
