/// <summary>
/// Keeps four parallel float lists, SeriesOne to SeriesFour, in one of two fixed layouts: eight
/// rows while IsPaused is true and seven rows otherwise, where row i is the i-th value of each
/// list. Only SeriesOne's count is checked, so the other three lists are assumed to stay the same
/// length as it. When the count does not match the current mode, all four lists are cleared, the
/// six shared rows are rebuilt, and then the mode's extra rows are appended. When the count already
/// matches, nothing changes.
/// </summary>
public static class EnemyPathBuilder
{
    public static void BuildPaths()
    {
        // && binds tighter than ||, so this reads as: paused with a count other than 8, or not
        // paused with a count other than 7. For example, switching from unpaused with 7 rows to
        // paused triggers a clear and rebuild.
        if (GameSettings.SeriesOne.Count != 8 && GameSettings.IsPaused ||
            GameSettings.SeriesOne.Count != 7 && !GameSettings.IsPaused)
        {
            GameSettings.SeriesOne.Clear();
            GameSettings.SeriesTwo.Clear();
            GameSettings.SeriesThree.Clear();
            GameSettings.SeriesFour.Clear();

            GameSettings.SeriesOne.Add(397f);
            GameSettings.SeriesTwo.Add(358f);
            GameSettings.SeriesThree.Add(644f);
            GameSettings.SeriesFour.Add(386f);

            GameSettings.SeriesOne.Add(369f);
            GameSettings.SeriesTwo.Add(394f);
            GameSettings.SeriesThree.Add(654f);
            GameSettings.SeriesFour.Add(422f);

            GameSettings.SeriesOne.Add(453f);
            GameSettings.SeriesTwo.Add(430f);
            GameSettings.SeriesThree.Add(569f);
            GameSettings.SeriesFour.Add(458f);

            GameSettings.SeriesOne.Add(323f);
            GameSettings.SeriesTwo.Add(465f);
            GameSettings.SeriesThree.Add(699f);
            GameSettings.SeriesFour.Add(494f);

            GameSettings.SeriesOne.Add(418f);
            GameSettings.SeriesTwo.Add(502f);
            GameSettings.SeriesThree.Add(605f);
            GameSettings.SeriesFour.Add(530f);

            GameSettings.SeriesOne.Add(457f);
            GameSettings.SeriesTwo.Add(538f);
            GameSettings.SeriesThree.Add(567f);
            GameSettings.SeriesFour.Add(561f);
        }

        // After a rebuild this is reached with 6 rows and appends rows 7 and 8 for the paused
        // layout; with 8 rows already present it is skipped.
        if (GameSettings.SeriesOne.Count != 8 && GameSettings.IsPaused)
        {
            GameSettings.SeriesOne.Add(327f);
            GameSettings.SeriesTwo.Add(574f);
            GameSettings.SeriesThree.Add(695f);
            GameSettings.SeriesFour.Add(602f);

            GameSettings.SeriesOne.Add(483f);
            GameSettings.SeriesTwo.Add(610f);
            GameSettings.SeriesThree.Add(540f);
            GameSettings.SeriesFour.Add(633f);
        }

        // The unpaused layout ends with a single seventh row whose values differ from the paused
        // seventh row.
        if (GameSettings.SeriesOne.Count != 7 && !GameSettings.IsPaused)
        {
            GameSettings.SeriesOne.Add(483f);
            GameSettings.SeriesTwo.Add(574f);
            GameSettings.SeriesThree.Add(540f);
            GameSettings.SeriesFour.Add(597f);
        }
    }
}
