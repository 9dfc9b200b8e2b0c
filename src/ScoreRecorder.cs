using System;

public static class ScoreRecorder
{
    /// <summary>
    /// Appends to all three lists together so that index i in Labels, Timestamps and Indices
    /// describes the same record.
    /// </summary>
    public static void Record(string label, DateTime time, int score)
    {
        GameSettings.Labels.Add(label);
        GameSettings.Timestamps.Add(time);
        GameSettings.Indices.Add(score);
    }
    public static void Record(string label, int score)
    {
        // Stamps the record with the current local time.
        Record(label, DateTime.Now, score);
    }
}
