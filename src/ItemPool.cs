/*
 * Keeps one static list of Slot values shared across the whole program.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

public static class ItemPool
{
    public static List<Slot> items = new List<Slot>();

    public static void Reset()
    {
    }
}
