// Stand-in for the program's hidden string table, which is not part of this source.
// GetString returns the id's decimal digits (invariant culture); it decodes nothing and holds no text.
public static class ResourceStrings
{
	public static string GetString(int id)
	{
		return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
