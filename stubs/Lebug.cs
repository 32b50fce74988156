// Small working replacement for Lebug, the third-party on-screen debug table: the latest value of
// each key, by category. The host prints what changes in it.
public static class Lebug {
    public static readonly Dictionary<string, Dictionary<string, object>> Table = new Dictionary<string, Dictionary<string, object>>();

    public static void Log(string key, object value, string category)
    {
        if (!Table.TryGetValue(category, out var rows))
            Table[category] = rows = new Dictionary<string, object>();
        rows[key] = value;
    }

    public static void DelCategory(string category) => Table.Remove(category);
}
