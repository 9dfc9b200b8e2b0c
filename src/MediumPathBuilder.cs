/*
 * Rebuilds SeriesNine to SeriesTwelve as four fixed rows, so after each call every one of the four
 * lists holds exactly four values regardless of its earlier contents.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Media;
using System.Xml.Serialization;

public static class MediumPathBuilder
{
    public static void BuildMediumPaths()
    {
        GameSettings.SeriesNine.Clear();
        GameSettings.SeriesTen.Clear();
        GameSettings.SeriesEleven.Clear();
        GameSettings.SeriesTwelve.Clear();
        // Values go in one per list in row order, so index i in all four lists belongs to the same
        // row; adding a value to one list without the other three would misalign every later row.
        GameSettings.SeriesNine.Add(371f);
        GameSettings.SeriesTen.Add(387f);
        GameSettings.SeriesEleven.Add(651f);
        GameSettings.SeriesTwelve.Add(415f);
        GameSettings.SeriesNine.Add(289f);
        GameSettings.SeriesTen.Add(422f);
        GameSettings.SeriesEleven.Add(734f);
        GameSettings.SeriesTwelve.Add(450f);
        GameSettings.SeriesNine.Add(327f);
        GameSettings.SeriesTen.Add(457f);
        GameSettings.SeriesEleven.Add(696f);
        GameSettings.SeriesTwelve.Add(485f);
        GameSettings.SeriesNine.Add(430f);
        GameSettings.SeriesTen.Add(493f);
        GameSettings.SeriesEleven.Add(592f);
        GameSettings.SeriesTwelve.Add(515f);
    }
}
