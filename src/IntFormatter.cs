/*
 * Formats an int with a format string fetched from ResourceStrings, using the invariant culture so
 * the output does not depend on the machine's locale.
 */
using System.Text;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

public static class IntFormatter
{
    public static string Format(int value)
    {
        return value.ToString(ResourceStrings.GetString(1092266724), System.Globalization.CultureInfo.InvariantCulture);
    }
}
