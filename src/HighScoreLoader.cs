/*
 * Inserts each stored label and timestamp into the high-score table, using the index as score.
 */
using System;

public static class HighScoreLoader
{
    public static void ReinsertAll()
    {
        for (int i = 0; i < GameSettings.Indices.Count; i++)
            HighScoreTable.Insert(GameSettings.Labels[i], GameSettings.Timestamps[i], GameSettings.Indices[i]);
    }
}
