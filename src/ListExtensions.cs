/*
 * Extension helpers that walk a List<T> by index with a Func predicate: one removes the matches
 * and counts them, one tests for any match, one returns the first match.
 */
using System;
using System.Collections.Generic;

public static class ListExtensions
{
    public static int RemoveAll<T>(this List<T> list, Func<T, bool> predicate)
    {
        int removed = 0;
        int i;
        // Walking from the end means RemoveAt only shifts items already checked, so no item is
        // skipped.
        for (i = list.Count - 1; i >= 0; i--)
        {
            if (predicate(list[i]))
            {
                list.RemoveAt(i);
                removed++;
            }
        }
        return removed;
    }
    public static bool Any<T>(this List<T> list, Func<T, bool> predicate)
    {
        int i;
        for (i = 0; i < list.Count; i++)
        {
            if (predicate(list[i]))
            {
                return true;
            }
        }
        return false;
    }
    public static T Find<T>(this List<T> list, Func<T, bool> predicate)
    {
        int i;
        for (i = 0; i < list.Count; i++)
        {
            if (predicate(list[i]))
            {
                return list[i];
            }
        }
        // With no match this returns default(T), which cannot be told apart from a stored default
        // element.
        return default(T);
    }
}
