using System;

public static class HighScoreLoader
{
    public static void ReinsertAll()
    {
        // Labels and Timestamps need at least as many entries as Indices. Every entry goes through
        // Insert, so only the top 11 remain, in rank order.
        for (int Entry = 0; Entry < GameSettings.Indices.Count; Entry++)
            HighScoreTable.Insert(GameSettings.Labels[Entry], GameSettings.Timestamps[Entry], GameSettings.Indices[Entry]);
    }
}
