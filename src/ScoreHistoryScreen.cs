/*
 * Shows recorded scores in two modes: a list of distinct labels to pick from, and a line graph of
 * one label's scores in the order they were recorded. OnStart opens the list unless
 * GameSettings.IsGameOver is set. In that case it clears the flag and opens the graph directly for
 * GameSettings.LastMessage. OnCollide handles navigation and gathers the chosen label's scores
 * once per visit, caching point positions for mouse hit tests. DrawAnimated recomputes the same
 * line positions each frame and draws the list, the graph or a fallback message. The data comes
 * from the parallel Labels, Timestamps and Indices lists that ScoreRecorder fills.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public sealed class ScoreHistoryScreen : GameObject
{
    /// <summary>
    /// Mode id for the label list. It defaults to 0, which differs from ModeGraph's 1, and
    /// currentMode is compared against both.
    /// </summary>
    public int ModeList;
    /// <summary>
    /// Index into Entries of the highlighted label, wrapping between 0 and lastEntryIndex.
    /// </summary>
    private int selectedEntry;
    /// <summary>
    /// Set once in OnStart to Entries.Count - 1, and list wrapping uses this value rather than the
    /// live count.
    /// </summary>
    private int lastEntryIndex;
    /// <summary>
    /// True once the scores for selectedName have been gathered. It is cleared when going back to
    /// the list, so the next label is gathered again.
    /// </summary>
    private bool graphBuilt;
    /// <summary>
    /// Set when the screen opens on the graph from a result. Back then leaves the scene instead of
    /// returning to the list.
    /// </summary>
    private bool openedFromResult;
    /// <summary>
    /// Index of the highlighted score, shared by Scores, Timestamps, pointXs and pointYs.
    /// </summary>
    private int selectedPoint;
    /// <summary>
    /// Parallel to Scores: each entry is the time recorded with the score at the same index.
    /// </summary>
    public List<DateTime> Timestamps = new List<DateTime>();
    public List<int> Scores = new List<int>();
    /// <summary>
    /// MinScore and MaxScore start at extreme values so the first gathered score replaces both. A
    /// confirm in the list resets them before a new graph is gathered.
    /// </summary>
    public int MinScore = 999999999;
    public int MaxScore = -999999999;
    /// <summary>
    /// At -1 this matches neither ModeList nor ModeGraph, so nothing is handled or drawn until
    /// OnStart sets a mode.
    /// </summary>
    public int currentMode = -1;
    public int ModeGraph = 1;
    public List<string> Entries = new List<string>();
    /// <summary>
    /// The label whose scores are graphed. It is set from the list on confirm, or from
    /// GameSettings.LastMessage when opened from a result.
    /// </summary>
    private string selectedName = ResourceStrings.GetString(1092256328);
    /// <summary>
    /// Screen positions of each graph point. OnCollide uses them only for mouse hit tests and for
    /// the point count when stepping.
    /// </summary>
    private List<float> pointXs = new List<float>();
    private List<float> pointYs = new List<float>();
    /// <summary>
    /// Each point's mouse box is 64 by 64 and centred on it, so it reaches 32 pixels each way.
    /// </summary>
    private float pointHitWidth = 64f;
    private float pointHitHeight = 64f;
    /// <summary>
    /// x of the first graph point.
    /// </summary>
    private float graphLeft = 115f;
    /// <summary>
    /// Taken from the scene width when the object is built, so Width minus this is 900, the x of
    /// the last point, while the scene size stays the same.
    /// </summary>
    private float graphRightMargin = GameState.currentScene.Width - 900;
    /// <summary>
    /// Height minus this is 675, the y where MinScore is drawn.
    /// </summary>
    private float graphBottomMargin = GameState.currentScene.Height - 675;
    /// <summary>
    /// Shrinks the vertical span through heightFactor = 1 - 320 / Height. For a 720-high scene that
    /// is 400/720.
    /// </summary>
    private float graphPadding = 320f;
    public ScoreHistoryScreen(Vector2 position) : base(position)
    {
    }
    public ScoreHistoryScreen(Vector2 position, int id) : base(position, id)
    {
    }
    /// <summary>
    /// When the scene has already started, its room-start event has passed, so OnStart is
    /// called here so that late-created objects still get their start setup.
    /// </summary>
    public override void OnCreated()
    {
        Category = 5;
        Priority = 0;
        Label = ResourceStrings.GetString(1092256316);
        SetFrame(-1);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Platforms.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            // The -1 event index marks this direct call, so OnStart treats it like the scene's own
            // start event 0.
            OnStart(-1, false);
            IsMoving = true;
        }
    }
    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            if (!GameSettings.IsGameOver)
            {
                // Entries gathers each distinct label in first-seen order, so a label recorded
                // many times appears once.
                foreach (string label in GameSettings.Labels)
                {
                    if (!Entries.Contains(label))
                    {
                        Entries.Add(label);
                    }
                }
                // With no records this becomes -1. The Entries.Count check in OnCollide keeps list
                // navigation from using it.
                lastEntryIndex = Entries.Count - 1;
                currentMode = ModeList;
            }
            else
            {
                // Clearing IsGameOver means that the next time this screen opens normally, it
                // starts on the list.
                GameSettings.IsGameOver = false;
                openedFromResult = true;
                selectedName = GameSettings.LastMessage;
                currentMode = ModeGraph;
            }
            // Only when the subtitle equals this resource string is the current mouse position
            // copied into ElapsedSeconds and TotalSeconds.
            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            {
                GameSettings.ElapsedSeconds = MouseHelper.mouseDeltaX;
                GameSettings.TotalSeconds = MouseHelper.mouseDeltaY;
            }
        }
    }
    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // While paused, only the else branch below runs: no list or graph navigation happens.
            if (!GameSettings.IsPaused)
            {
                if (currentMode == ModeList)
                {
                    if (Entries.Count > 0)
                    {
                        int previousEntry = selectedEntry;
                        // IsRunning moves the highlight up and IsPending moves it down, both
                        // wrapping. With 5 entries, up from 0 gives 4 and down from 4 gives 0. If
                        // both are set in one frame, they cancel out.
                        if (GameSettings.IsRunning)
                        {
                            selectedEntry--;
                            if (selectedEntry < 0)
                            {
                                selectedEntry = lastEntryIndex;
                            }
                        }
                        if (GameSettings.IsPending)
                        {
                            selectedEntry++;
                            if (selectedEntry > lastEntryIndex)
                            {
                                selectedEntry = 0;
                            }
                        }
                        // Confirm resets the extreme values and the point selection before
                        // gathering, so a previous label's range doesn't carry over.
                        if (GameSettings.FlagMu)
                        {
                            MinScore = 999999999;
                            MaxScore = -999999999;
                            selectedPoint = 0;
                            selectedName = Entries[selectedEntry];
                            currentMode = ModeGraph;
                        }
                        if (selectedEntry != previousEntry)
                        {
                            // Runs only when the highlight actually moved, not every frame.
                            LayerZeroReset.ApplyZero();
                        }
                    }
                    // Back from the list goes to scene 1, even when there are no entries.
                    if (GameSettings.FlagNu)
                    {
                        MouseHelper.SetCurrentSceneIndex(1);
                    }
                }
                // Not an else, so a confirm in the list falls into this branch in the same call,
                // and the graph data is gathered in that frame.
                if (currentMode == ModeGraph)
                {
                    int previousPoint = selectedPoint;
                    int i;
                    float scale;
                    float heightFactor;
                    float pointX;
                    float pointY;
                    int j;
                    // graphBuilt makes the gathering run once per selection instead of every
                    // frame.
                    if (!graphBuilt)
                    {
                        for (i = 0; i < GameSettings.Labels.Count; i++)
                        {
                            // Scores of 0 are skipped, so they neither appear nor affect MinScore
                            // or MaxScore. Index i is read from Indices and Timestamps as well,
                            // which relies on the three lists staying aligned.
                            if ((GameSettings.Labels[i] == selectedName) && (GameSettings.Indices[i] != 0))
                            {
                                Scores.Add(GameSettings.Indices[i]);
                                Timestamps.Add(GameSettings.Timestamps[i]);
                                if (GameSettings.Indices[i] > MaxScore)
                                {
                                    MaxScore = GameSettings.Indices[i];
                                }
                                if (GameSettings.Indices[i] < MinScore)
                                {
                                    MinScore = GameSettings.Indices[i];
                                }
                            }
                        }
                        // Together with pointY below, a score s lands at y = 675 - (s - Min) /
                        // (Max - Min) * 675 * heightFactor, so MinScore sits lowest and higher
                        // scores rise. With Min 100, Max 200 and a 720-high scene, the span is 675
                        // * 400/720 = 375. So 100 maps to y 675, 150 to 487.5 and 200 to 300.
                        scale = (MinScore / (float) (MaxScore - MinScore)) * (GameState.currentScene.Height - graphBottomMargin);
                        heightFactor = 1f - (graphPadding / GameState.currentScene.Height);
                        pointX = 0f;
                        pointY = 0f;
                        for (j = 0; j < Scores.Count; j++)
                        {
                            // Points are spread evenly by index, not by time. With 5 scores, j = 2
                            // gives 115 + 0.5 * (900 - 115) = 507.5.
                            pointX = graphLeft + ((j / (float) (Scores.Count - 1)) * ((GameState.currentScene.Width - graphRightMargin) - graphLeft));
                            pointY = (GameState.currentScene.Height - graphBottomMargin) - ((((float) Scores[j]) / MinScore) - 1f) * scale * heightFactor;
                            pointXs.Add(pointX);
                            pointYs.Add(pointY);
                        }
                        graphBuilt = true;
                    }
                    // After a result opening, back leaves to scene 1. Otherwise it drops the
                    // cached graph data and returns to the list, keeping selectedEntry.
                    if (GameSettings.FlagNu)
                    {
                        if (openedFromResult)
                        {
                            MouseHelper.SetCurrentSceneIndex(1);
                        }
                        else
                        {
                            pointXs.Clear();
                            pointYs.Clear();
                            Scores.Clear();
                            Timestamps.Clear();
                            graphBuilt = false;
                            currentMode = ModeList;
                        }
                    }
                    // FlagLambda steps to the next point and FlagKappa to the previous one,
                    // wrapping on pointXs.Count. With 4 points, next from 3 gives 0 and previous
                    // from 0 gives 3.
                    if (GameSettings.FlagLambda)
                    {
                        selectedPoint++;
                        if (selectedPoint >= pointXs.Count)
                        {
                            selectedPoint = 0;
                        }
                    }
                    if (GameSettings.FlagKappa)
                    {
                        selectedPoint--;
                        if (selectedPoint < 0)
                        {
                            selectedPoint = pointXs.Count - 1;
                        }
                    }
                    // Among all points whose box contains the mouse, the one nearest the mouse
                    // wins. hoveredPoint stays -1 when no box contains it.
                    int hoveredPoint = -1;
                    float hoveredDistance = -1f;
                    for (int k = 0; k < pointXs.Count; k++)
                    {
                        float left = pointXs[k] - (pointHitWidth / 2);
                        float top = pointYs[k] - (pointHitHeight / 2);
                        float right = pointXs[k] + (pointHitWidth / 2);
                        float bottom = pointYs[k] + (pointHitHeight / 2);
                        if ((left <= MouseHelper.mouseDeltaX) && (right >= MouseHelper.mouseDeltaX) && (top <= MouseHelper.mouseDeltaY) && (bottom >= MouseHelper.mouseDeltaY))
                        {
                            float distance = GameUtilities.DistanceBetween(pointXs[k], pointYs[k], MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY);
                            // hoveredDistance starts at -1, which no distance is smaller than, so
                            // the hoveredPoint == -1 test is what accepts the first hit.
                            if ((distance < hoveredDistance) || (hoveredPoint == -1))
                            {
                                hoveredPoint = k;
                                hoveredDistance = distance;
                            }
                        }
                    }
                    // Hovering alone does not select: FlagOmicron must also be set.
                    if (GameSettings.FlagOmicron && (hoveredPoint != -1))
                    {
                        selectedPoint = hoveredPoint;
                    }
                    if (selectedPoint != previousPoint)
                    {
                        LayerZeroReset.ApplyZero();
                    }
                }
            }
            else
            {
                // While paused, FlagMu or FlagXi is taken with no action. Because of the else,
                // that also keeps back from being handled in the same frame.
                if (GameSettings.FlagMu || GameSettings.FlagXi)
                {
                    NoOpAction.DoNothing();
                }
                else if (GameSettings.FlagNu)
                {
                    MouseHelper.SetCurrentSceneIndex(1);
                }
            }
        }
    }
    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        // Draws for the direct call (-1) or for event 8.
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (Animated)
            {
                // When paused, the else branch draws only a three-line notice in place of the list
                // or graph.
                if (!GameSettings.IsPaused)
                {
                    if (currentMode == ModeList)
                    {
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(19);
                        // The title is centred on half the width minus 125.
                        GameUtilities.DrawTextAt((GameState.currentScene.Width / 2) - 150 + 25, 55, ResourceStrings.GetString(1092256289));
                        if (Entries.Count > 0)
                        {
                            GameUtilities.SetTextAlignX(1);
                            GameUtilities.SetTextAlignY(0);
                            GameUtilities.SetDrawColor(Color.White);
                            GameUtilities.SetFont(20);
                            // The two header lines depend on which of two subtitle strings is set.
                            // With any other subtitle, neither line is drawn.
                            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
                            {
                                GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 230, ResourceStrings.GetString(1092256275));
                                GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 275, ResourceStrings.GetString(1092257254));
                            }
                            else if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092266806))
                            {
                                GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 230, ResourceStrings.GetString(1092257227));
                                GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 275, ResourceStrings.GetString(1092270613));
                            }
                            GameUtilities.SetTextAlignX(1);
                            GameUtilities.SetTextAlignY(0);
                            GameUtilities.SetFont(21);
                            for (int i = 0; i < Entries.Count; i++)
                            {
                                if (i == selectedEntry)
                                {
                                    GameUtilities.SetDrawColor(Color.Yellow);
                                }
                                else
                                {
                                    GameUtilities.SetDrawColor(Color.White);
                                }
                                float textX = GameState.currentScene.Width / 2;
                                // Rows are 42 apart and the highlighted row normally sits at y
                                // 500. With 7 or fewer entries, or a selection of 3 or less, row i
                                // sits at 500 + (i - 3) * 42, so row 0 is at 374 and row 6 at 626.
                                float textY = 500 + (i - selectedEntry) * 42;
                                if ((Entries.Count <= 7) || (selectedEntry <= 3))
                                {
                                    textY = 500 + (i - 3) * 42;
                                }
                                // This later test overrides the one above. With 10 entries and
                                // selectedEntry 7, the offset is 6, so row 9 is pinned at 626 and
                                // row 7 drawn at 542.
                                if ((Entries.Count > 7) && (selectedEntry >= (Entries.Count - 4)))
                                {
                                    textY = 500 + (i - (Entries.Count - 4)) * 42;
                                }
                                // Rows outside 350 to 650 are skipped, which leaves at most seven
                                // visible.
                                if ((textY >= 350f) && (textY <= 650f))
                                {
                                    GameUtilities.DrawTextAt(textX, textY, Entries[i]);
                                }
                            }
                        }
                        else
                        {
                            // With no labels at all, two centred message lines replace the list.
                            GameUtilities.SetTextAlignX(1);
                            GameUtilities.SetTextAlignY(0);
                            GameUtilities.SetDrawColor(Color.White);
                            GameUtilities.SetFont(22);
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, GameState.currentScene.Height / 2, ResourceStrings.GetString(1092257184));
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, (GameState.currentScene.Height / 2) + 50, ResourceStrings.GetString(1092257160));
                        }
                    }
                    if (currentMode == ModeGraph)
                    {
                        GameUtilities.SetTextAlignX(1);
                        GameUtilities.SetTextAlignY(0);
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(19);
                        GameUtilities.DrawTextAt((GameState.currentScene.Width / 2) - 150, 55, ResourceStrings.GetString(1092257128));
                        float x1;
                        float y1;
                        float x2;
                        float y2;
                        int i;
                        float scale;
                        float heightFactor;
                        double[] indices;
                        int nextIndex;
                        float highlightScale;
                        float headerY;
                        float lineSpacing;
                        // The graph is drawn only with at least two scores that are not all equal.
                        // Otherwise a message below explains which case applies.
                        if ((Scores.Count > 1) && (MaxScore != MinScore))
                        {
                            // A fixed frame from (103, 270) to (909, 685), drawn as a white
                            // outline and then a 4-pixel green outline.
                            x1 = 103f;
                            y1 = 270f;
                            x2 = 909f;
                            y2 = 685f;
                            GameUtilities.SetDrawColor(Color.White);
                            GameUtilities.DrawBoxOutline(x1, y1, x2, y2, false);
                            GameUtilities.SetDrawColor(Color.Green);
                            GameUtilities.DrawBoxThickOutline(x1, y1, x2, y2, 4);
                            // Each pass draws one segment from point i to point i + 1 with markers
                            // at both ends, so inner points are drawn twice. The positions use the
                            // same formula as the gathering step in OnCollide.
                            for (i = 0; i < (Scores.Count - 1); i++)
                            {
                                scale = (MinScore / (float) (MaxScore - MinScore)) * (GameState.currentScene.Height - graphBottomMargin);
                                heightFactor = 1f - (graphPadding / GameState.currentScene.Height);
                                x1 = graphLeft + (i / (float) (Scores.Count - 1)) * ((GameState.currentScene.Width - graphRightMargin) - graphLeft);
                                y1 = (GameState.currentScene.Height - graphBottomMargin) - (((((float) Scores[i]) / MinScore) - 1f) * scale * heightFactor);
                                x2 = graphLeft + ((i + 1) / (float) (Scores.Count - 1)) * ((GameState.currentScene.Width - graphRightMargin) - graphLeft);
                                // nextIndex is the smaller of i + 1 and Scores.Count - 1. Because
                                // i stops at Scores.Count - 2, it always equals i + 1 here.
                                indices = new double[2];
                                indices[0] = Scores.Count - 1;
                                indices[1] = i + 1;
                                nextIndex = GameUtilities.ToInt(GameUtilities.MinOf(indices));
                                y2 = (GameState.currentScene.Height - graphBottomMargin) - (((((float) Scores[nextIndex]) / MinScore) - 1f) * scale * heightFactor);
                                GameUtilities.SetDrawColor(Color.Red);
                                GameUtilities.DrawThickLine(x1, y1, x2, y2, 4);
                                highlightScale = 1.5f;
                                // The selected point gets a 1.5-scale black tile under a
                                // yellow-green one. Every other point gets a single black tile.
                                if (i == selectedPoint)
                                {
                                    GameUtilities.DrawTileWithAlpha(6, 0f, x1, y1, highlightScale, highlightScale, 0f, Color.Black, 1f);
                                    GameUtilities.DrawTileWithAlpha(6, 0f, x1, y1, 1f, 1f, 0f, Color.YellowGreen, 1f);
                                }
                                else
                                {
                                    GameUtilities.DrawTileWithAlpha(6, 0f, x1, y1, 1f, 1f, 0f, Color.Black, 1f);
                                }
                                if (nextIndex == selectedPoint)
                                {
                                    GameUtilities.DrawTileWithAlpha(6, 0f, x2, y2, highlightScale, highlightScale, 0f, Color.Black, 1f);
                                    GameUtilities.DrawTileWithAlpha(6, 0f, x2, y2, 1f, 1f, 0f, Color.YellowGreen, 1f);
                                }
                                else
                                {
                                    GameUtilities.DrawTileWithAlpha(6, 0f, x2, y2, 1f, 1f, 0f, Color.Black, 1f);
                                }
                            }
                            // Four header strings in a row, with the selected point's values 44
                            // pixels below them.
                            headerY = 180f;
                            lineSpacing = 44f;
                            GameUtilities.SetDrawColor(Color.Green);
                            GameUtilities.SetFont(25);
                            GameUtilities.SetTextAlignY(0);
                            GameUtilities.SetTextAlignX(1);
                            GameUtilities.DrawTextAt(173, headerY, ResourceStrings.GetString(1092257113));
                            GameUtilities.DrawTextAt(321, headerY, ResourceStrings.GetString(1092257100));
                            GameUtilities.SetTextAlignX(2);
                            GameUtilities.DrawTextAt(525, headerY, ResourceStrings.GetString(1092257089));
                            GameUtilities.SetTextAlignX(0);
                            GameUtilities.DrawTextAt(596, headerY, ResourceStrings.GetString(1092257077));
                            GameUtilities.SetDrawColor(Color.LightGreen);
                            GameUtilities.SetFont(26);
                            GameUtilities.SetTextAlignX(1);
                            // selectedPoint + 1 shows the point's number counting from 1.
                            GameUtilities.DrawTextAt(173, headerY + lineSpacing, GameUtilities.ToText(selectedPoint + 1));
                            GameUtilities.DrawTextAt(321, headerY + lineSpacing, selectedName);
                            GameUtilities.SetTextAlignX(2);
                            GameUtilities.DrawTextAt(525, headerY + lineSpacing, IntFormatter.Format(Scores[selectedPoint]));
                            GameUtilities.SetTextAlignX(0);
                            GameUtilities.SetFont(30);
                            // The timestamp uses font 30 and sits 6 pixels lower than the other
                            // values.
                            GameUtilities.DrawTextAt(596, (headerY + lineSpacing) + 6, GameUtilities.ToText(Timestamps[selectedPoint]));
                            return;
                        }
                        GameUtilities.SetDrawColor(Color.White);
                        GameUtilities.SetFont(25);
                        GameUtilities.SetTextAlignX(1);
                        float messageY = (GameState.currentScene.Height / 2) - 100;
                        float messageSpacing = 45f;
                        // Zero scores and one score each get their own first line. Both append
                        // selectedName to the same resource string on the second line.
                        if (Scores.Count == 0)
                        {
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, messageY, ResourceStrings.GetString(1092257070));
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, messageY + messageSpacing, ResourceStrings.GetString(1092257026) + selectedName);
                        }
                        else if (Scores.Count == 1)
                        {
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, messageY, ResourceStrings.GetString(1092257005));
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, messageY + messageSpacing, ResourceStrings.GetString(1092257026) + selectedName);
                        }
                        else if (MaxScore == MinScore)
                        {
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, messageY, ResourceStrings.GetString(1092256966));
                            GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, messageY + messageSpacing, ResourceStrings.GetString(1092256933) + selectedName);
                        }
                        // Drawn in every fallback case, five spacings below messageY. For a
                        // 720-high scene, messageY is 260, so this line is at 485.
                        GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, messageY + messageSpacing * 5, ResourceStrings.GetString(1092256887));
                        return;
                    }
                }
                else
                {
                    // Paused notice. Afterwards, alignment, colour and font 1 are restored for
                    // later drawing.
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(1);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(7);
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 150, ResourceStrings.GetString(1092256434));
                    GameUtilities.SetFont(8);
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 250, ResourceStrings.GetString(1092256851));
                    GameUtilities.DrawTextAt(GameState.currentScene.Width / 2, 280, ResourceStrings.GetString(1092256389));
                    GameUtilities.SetTextAlignX(0);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(1);
                }
            }
        }
    }
}
