/*
 * Loads each table once and caches it by name, so later reads return the same dictionary. Blank
 * lines are skipped and trailing carriage returns are cut. When the first field repeats, the last
 * row wins; for example, a line "7|Sword|3" is stored under "7".
 */
using System.Collections.Generic;
using UnityEngine;

// The one reader of the game's tables (Resources/config/NAME.txt, "|" between fields): rows by their first field.
public class ConfigReader
{
    static Dictionary<string, Dictionary<string, string[]>> tables = new Dictionary<string, Dictionary<string, string[]>>();

    public static Dictionary<string, string[]> read(string name)
    {
        if (!tables.ContainsKey(name))
        {
            Dictionary<string, string[]> rows = new Dictionary<string, string[]>();
            foreach (string line in Resources.Load<TextAsset>("config/" + name).text.Split('\n'))
            {
                if (line.Trim() != "")
                {
                    string[] fields = line.TrimEnd('\r').Split('|');
                    rows[fields[0]] = fields;
                }
            }
            tables[name] = rows;
        }
        return tables[name];
    }
}
