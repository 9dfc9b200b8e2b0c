/// <summary>
/// Rebuilds SeriesFive to SeriesEight as three fixed rows, clearing them first so each call leaves
/// exactly three values per list, with row i at index i in all four.
/// </summary>
public static class ShortPathBuilder
{
    public static void BuildShortPaths()
    {
        GameSettings.SeriesFive.Clear();
        GameSettings.SeriesSix.Clear();
        GameSettings.SeriesSeven.Clear();
        GameSettings.SeriesEight.Clear();

        GameSettings.SeriesFive.Add(451f);
        GameSettings.SeriesSix.Add(287f);
        GameSettings.SeriesSeven.Add(572f);
        GameSettings.SeriesEight.Add(310f);

        GameSettings.SeriesFive.Add(453f);
        GameSettings.SeriesSix.Add(323f);
        GameSettings.SeriesSeven.Add(570f);
        GameSettings.SeriesEight.Add(345f);

        GameSettings.SeriesFive.Add(430f);
        GameSettings.SeriesSix.Add(357f);
        GameSettings.SeriesSeven.Add(593f);
        GameSettings.SeriesEight.Add(380f);
    }
}
