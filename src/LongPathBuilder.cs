/// <summary>
/// Replaces the contents of SeriesThirteen to SeriesSixteen with three fixed rows, where row i is
/// the i-th value of each list. Because the lists are cleared first, every call leaves exactly
/// three values per list whatever they held before, so repeated calls give the same result.
/// </summary>
public static class LongPathBuilder
{
    public static void BuildLongPaths()
    {
        GameSettings.SeriesThirteen.Clear();
        GameSettings.SeriesFourteen.Clear();
        GameSettings.SeriesFifteen.Clear();
        GameSettings.SeriesSixteen.Clear();

        GameSettings.SeriesThirteen.Add(262f);
        GameSettings.SeriesFourteen.Add(407f);
        GameSettings.SeriesFifteen.Add(761f);
        GameSettings.SeriesSixteen.Add(435f);

        GameSettings.SeriesThirteen.Add(330f);
        GameSettings.SeriesFourteen.Add(442f);
        GameSettings.SeriesFifteen.Add(693f);
        GameSettings.SeriesSixteen.Add(470f);

        GameSettings.SeriesThirteen.Add(430f);
        GameSettings.SeriesFourteen.Add(477f);
        GameSettings.SeriesFifteen.Add(592f);
        GameSettings.SeriesSixteen.Add(500f);
    }
}
