/*
 * Builds and runs the options screen. OnStart spawns the row controls once. OnCollide moves a
 * selection across rows 0 to 15 and changes the GameSettings value of the selected row according
 * to input flags. DrawAnimated lists the rows, with the selected one in yellow. Rows 0 to 2 are
 * flags, rows 3 to 5 are volumes, rows 6 to 14 are counters bounded by paired GameSettings limits,
 * and row 15 calls SettingsCopier.Copy. GameSettings.FlagNu, which ProgressGate sets, makes
 * OnCollide prepare storage and switch to scene index 1.
 */
using Microsoft.Xna.Framework;

public sealed class OptionsMenu : GameObject
{
    /// <summary>
    /// DrawRow places row n at y = RowTop + n * RowSpacing.
    /// </summary>
    private const int RowLeft = 120;
    /// <summary>
    /// OnStart uses RowTop and RowSpacing for the toggles and for the kind 47 object, so changing
    /// them moves those controls along with their labels. The sliders use their own top value.
    /// </summary>
    private const int RowTop = 150;
    private const int RowSpacing = 34;

    /// <summary>
    /// Always in the range 0 to 15 because OnCollide wraps it in both directions. It is read by
    /// DrawRow to highlight a row.
    /// </summary>
    private int selectedIndex;

    public OptionsMenu(Vector2 position) : base(position)
    {
    }

    public OptionsMenu(Vector2 position, int id) : base(position, id)
    {
    }

    public override void OnCreated()
    {
        Category = 7;
        Priority = 0;
        Label = ResourceStrings.GetString(1092257561);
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
        GameState.currentScene.Spawners.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            int row = 0;
            // The three toggles sit on rows 0 to 2 at y 150, 184 and 218. They carry buttonIndex 6
            // to 8, which ToggleButton maps to FlagAlpha, FlagBeta and FlagGamma, the same flags
            // as menu rows 0 to 2. Because usesStoredState is set, each toggle re-reads its flag
            // and shows changes made through either path.
            ToggleButton firstToggle = GameUtilities.CreateObjectByKind(205f, RowTop + RowSpacing * row, 14) as ToggleButton;
            firstToggle.buttonIndex = 6;
            firstToggle.usesStoredState = true;
            row++;
            ToggleButton secondToggle = GameUtilities.CreateObjectByKind(375f, RowTop + RowSpacing * row, 14) as ToggleButton;
            secondToggle.buttonIndex = 7;
            secondToggle.usesStoredState = true;
            row++;
            ToggleButton thirdToggle = GameUtilities.CreateObjectByKind(408f, RowTop + RowSpacing * row, 14) as ToggleButton;
            thirdToggle.buttonIndex = 8;
            thirdToggle.usesStoredState = true;
            row++;
            // 166 is RowTop plus 16, so each slider sits 16 pixels below its label. For example,
            // the row 3 slider is at 166 + 3 * 34 = 268 while its label is at 252.
            int sliderTop = 166;
            // All three volume sliders share this range.
            int minVolume = GameUtilities.ToInt(GameSettings.MinVolume);
            int maxVolume = GameUtilities.ToInt(GameSettings.MaxVolume);
            // The first argument runs from 12 to 23 over rows 3 to 14, which is row + 9. It
            // follows the same numbering ValueReadout.OnCollide uses for sourceIndex, where 12 is
            // the effects volume and 23 is CounterIota.
            SliderFactory.SpawnSlider(12, 432f, sliderTop + RowSpacing * row, minVolume, maxVolume, true);
            row++;
            SliderFactory.SpawnSlider(13, 604f, sliderTop + RowSpacing * row, minVolume, maxVolume, true);
            row++;
            SliderFactory.SpawnSlider(14, 637f, sliderTop + RowSpacing * row, minVolume, maxVolume, true);
            row++;
            // Each counter slider uses the same lower and upper limits that StepDown and StepUp
            // apply to that row in OnCollide. Here that is MaxHealth to TimeLimit for
            // CounterAlpha.
            SliderFactory.SpawnSlider(15, 452f, sliderTop + RowSpacing * row, GameSettings.MaxHealth, GameSettings.TimeLimit, true);
            row++;
            SliderFactory.SpawnSlider(16, 430f, sliderTop + RowSpacing * row, GameSettings.BonusPoints, GameSettings.ComboLimit, true);
            row++;
            SliderFactory.SpawnSlider(17, 543f, sliderTop + RowSpacing * row, GameSettings.BaseSpeed, GameSettings.MaxOpacity, true);
            row++;
            SliderFactory.SpawnSlider(18, 566f, sliderTop + RowSpacing * row, GameSettings.BaseSpeed, GameSettings.MaxOpacity, true);
            row++;
            SliderFactory.SpawnSlider(19, 547f, sliderTop + RowSpacing * row, GameSettings.BaseSpeed, GameSettings.MaxOpacity, true);
            row++;
            SliderFactory.SpawnSlider(20, 493f, sliderTop + RowSpacing * row, GameSettings.BaseSpeed, GameSettings.MaxOpacity, true);
            row++;
            SliderFactory.SpawnSlider(21, 519f, sliderTop + RowSpacing * row, GameSettings.BaseSpeed, GameSettings.MaxOpacity, true);
            row++;
            SliderFactory.SpawnSlider(22, 501f, sliderTop + RowSpacing * row, GameSettings.BaseSpeed, GameSettings.MaxOpacity, true);
            row++;
            SliderFactory.SpawnSlider(23, 538f, sliderTop + RowSpacing * row, GameSettings.StartStage, GameSettings.StepSize, true);
            row++;
            // Placed on row 15 at y = 150 + 15 * 34 = 660, the same line DrawRow(15) uses.
            GameUtilities.CreateObjectByKind(221f, RowTop + RowSpacing * row, 47);
            row++;
            // 48 is the Category number DriftingOrb assigns. DriftingOrb.OnStart replaces the
            // start position with a random target, so -512, -512 does not determine where these
            // appear.
            GameUtilities.CreateObjectByKind(-512f, -512f, 48);
            GameUtilities.CreateObjectByKind(-512f, -512f, 48);
        }
    }

    /// <summary>
    /// Moves down by one but never below minimum. For example, 7 with minimum 5 gives 6, 5 gives 5,
    /// and 3 is raised to 5.
    /// </summary>
    private static int StepDown(int value, int minimum)
    {
        return value <= minimum ? minimum : value - 1;
    }

    /// <summary>
    /// Moves up by one but never above maximum. For example, 9 with maximum 10 gives 10, and 12 is
    /// lowered to 10.
    /// </summary>
    private static int StepUp(int value, int maximum)
    {
        return value >= maximum ? maximum : value + 1;
    }

    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // Compared after the adjustments to tell whether the selection moved during this call.
            int previousIndex = selectedIndex;
            // IsRunning moves the selection up and wraps from 0 to 15, while IsPending moves it
            // down and wraps from 15 to 0. If both are set, the moves cancel out, for example 0 to
            // 15 and back to 0.
            if (GameSettings.IsRunning)
            {
                selectedIndex--;
                if (selectedIndex < 0)
                {
                    selectedIndex = 15;
                }
            }
            if (GameSettings.IsPending)
            {
                selectedIndex++;
                if (selectedIndex > 15)
                {
                    selectedIndex = 0;
                }
            }
            // Navigation runs first, so a decrease in the same call applies to the newly selected
            // row. Volume rows change by 1 with no bound here, and row 15 has no case.
            if (GameSettings.FlagKappa)
            {
                switch (selectedIndex)
                {
                    case 0:
                        GameSettings.FlagAlpha = false;
                        break;
                    case 1:
                        GameSettings.FlagBeta = false;
                        break;
                    case 2:
                        GameSettings.FlagGamma = false;
                        break;
                    case 3:
                        GameSettings.SetSfxVolume(GameSettings.GetSfxVolume() - 1f);
                        break;
                    case 4:
                        GameSettings.SetMusicVolume(GameSettings.GetMusicVolume() - 1f);
                        break;
                    case 5:
                        GameSettings.SetAmbientVolume(GameSettings.GetAmbientVolume() - 1f);
                        break;
                    case 6:
                        GameSettings.CounterAlpha = StepDown(GameSettings.CounterAlpha, GameSettings.MaxHealth);
                        break;
                    case 7:
                        GameSettings.CounterBeta = StepDown(GameSettings.CounterBeta, GameSettings.BonusPoints);
                        break;
                    case 8:
                        GameSettings.CounterGamma = StepDown(GameSettings.CounterGamma, GameSettings.BaseSpeed);
                        break;
                    case 9:
                        GameSettings.CounterDelta = StepDown(GameSettings.CounterDelta, GameSettings.BaseSpeed);
                        break;
                    case 10:
                        GameSettings.CounterEpsilon = StepDown(GameSettings.CounterEpsilon, GameSettings.BaseSpeed);
                        break;
                    case 11:
                        GameSettings.CounterZeta = StepDown(GameSettings.CounterZeta, GameSettings.BaseSpeed);
                        break;
                    case 12:
                        GameSettings.CounterEta = StepDown(GameSettings.CounterEta, GameSettings.BaseSpeed);
                        break;
                    case 13:
                        GameSettings.CounterTheta = StepDown(GameSettings.CounterTheta, GameSettings.BaseSpeed);
                        break;
                    case 14:
                        GameSettings.CounterIota = StepDown(GameSettings.CounterIota, GameSettings.StartStage);
                        break;
                }
            }
            // Mirrors the FlagKappa block but raises values, using the upper limit paired with
            // each row's lower limit.
            if (GameSettings.FlagLambda)
            {
                switch (selectedIndex)
                {
                    case 0:
                        GameSettings.FlagAlpha = true;
                        break;
                    case 1:
                        GameSettings.FlagBeta = true;
                        break;
                    case 2:
                        GameSettings.FlagGamma = true;
                        break;
                    case 3:
                        GameSettings.SetSfxVolume(GameSettings.GetSfxVolume() + 1f);
                        break;
                    case 4:
                        GameSettings.SetMusicVolume(GameSettings.GetMusicVolume() + 1f);
                        break;
                    case 5:
                        GameSettings.SetAmbientVolume(GameSettings.GetAmbientVolume() + 1f);
                        break;
                    case 6:
                        GameSettings.CounterAlpha = StepUp(GameSettings.CounterAlpha, GameSettings.TimeLimit);
                        break;
                    case 7:
                        GameSettings.CounterBeta = StepUp(GameSettings.CounterBeta, GameSettings.ComboLimit);
                        break;
                    case 8:
                        GameSettings.CounterGamma = StepUp(GameSettings.CounterGamma, GameSettings.MaxOpacity);
                        break;
                    case 9:
                        GameSettings.CounterDelta = StepUp(GameSettings.CounterDelta, GameSettings.MaxOpacity);
                        break;
                    case 10:
                        GameSettings.CounterEpsilon = StepUp(GameSettings.CounterEpsilon, GameSettings.MaxOpacity);
                        break;
                    case 11:
                        GameSettings.CounterZeta = StepUp(GameSettings.CounterZeta, GameSettings.MaxOpacity);
                        break;
                    case 12:
                        GameSettings.CounterEta = StepUp(GameSettings.CounterEta, GameSettings.MaxOpacity);
                        break;
                    case 13:
                        GameSettings.CounterTheta = StepUp(GameSettings.CounterTheta, GameSettings.MaxOpacity);
                        break;
                    case 14:
                        GameSettings.CounterIota = StepUp(GameSettings.CounterIota, GameSettings.StepSize);
                        break;
                }
            }
            // ApplyZero runs only when the selection actually moved, and only after any value
            // change for the new row.
            if (selectedIndex != previousIndex)
            {
                LayerZeroReset.ApplyZero();
            }
            // This block runs after the set-true and set-false blocks. On rows 0 to 2 it therefore
            // inverts their result: if FlagLambda and FlagMu are both set on row 0, FlagAlpha ends
            // up false. On row 15 it calls SettingsCopier.Copy.
            if (GameSettings.FlagMu)
            {
                switch (selectedIndex)
                {
                    case 0:
                        GameSettings.FlagAlpha = !GameSettings.FlagAlpha;
                        break;
                    case 1:
                        GameSettings.FlagBeta = !GameSettings.FlagBeta;
                        break;
                    case 2:
                        GameSettings.FlagGamma = !GameSettings.FlagGamma;
                        break;
                    case 15:
                        SettingsCopier.Copy();
                        break;
                }
            }
            // Storage is prepared before the scene switch.
            if (GameSettings.FlagNu)
            {
                GameUtilities.EnsureStorageDevice();
                MouseHelper.SetCurrentSceneIndex(1);
            }
        }
    }

    /// <summary>
    /// Draws a label at RowLeft and RowTop + index * RowSpacing. It sets white first so that a
    /// yellow from a previously selected row does not carry over.
    /// </summary>
    private void DrawRow(int index, string text)
    {
        GameUtilities.SetDrawColor(Color.White);
        if (selectedIndex == index)
        {
            GameUtilities.SetDrawColor(Color.Yellow);
        }
        GameUtilities.DrawTextAt(RowLeft, RowTop + index * RowSpacing, text);
    }

    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (Animated)
            {
                // The title uses horizontal alignment 1 and font 14. Both are reset before the
                // rows are drawn.
                GameUtilities.SetTextAlignX(1);
                GameUtilities.SetTextAlignY(0);
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(14);
                // The title is drawn at half the scene width minus 100, at y 55.
                GameUtilities.DrawTextAt(GameState.currentScene.Width / 2 - 100, 55, ResourceStrings.GetString(1092257532));
                GameUtilities.SetTextAlignX(0);
                GameUtilities.SetTextAlignY(0);
                GameUtilities.SetFont(13);
                // The suffix is appended only to rows 3 to 6.
                string suffix = ResourceStrings.GetString(1092272092);
                DrawRow(0, ResourceStrings.GetString(1092257522));
                DrawRow(1, ResourceStrings.GetString(1092257504));
                DrawRow(2, ResourceStrings.GetString(1092257477));
                // Volumes are converted with ToInt before display, matching how ValueReadout reads
                // them.
                DrawRow(3, ResourceStrings.GetString(1092257451) + GameUtilities.ToText(GameUtilities.ToInt(GameSettings.GetSfxVolume())) + suffix);
                DrawRow(4, ResourceStrings.GetString(1092257430) + GameUtilities.ToText(GameUtilities.ToInt(GameSettings.GetMusicVolume())) + suffix);
                DrawRow(5, ResourceStrings.GetString(1092257392) + GameUtilities.ToText(GameUtilities.ToInt(GameSettings.GetAmbientVolume())) + suffix);
                DrawRow(6, ResourceStrings.GetString(1092257359) + GameUtilities.ToText(GameSettings.CounterAlpha) + suffix);
                DrawRow(7, ResourceStrings.GetString(1092257335) + GameUtilities.ToText(GameSettings.CounterBeta));
                DrawRow(8, ResourceStrings.GetString(1092257311) + GameUtilities.ToText(GameSettings.CounterGamma));
                DrawRow(9, ResourceStrings.GetString(1092258303) + GameUtilities.ToText(GameSettings.CounterDelta));
                DrawRow(10, ResourceStrings.GetString(1092258265) + GameUtilities.ToText(GameSettings.CounterEpsilon));
                DrawRow(11, ResourceStrings.GetString(1092258232) + GameUtilities.ToText(GameSettings.CounterZeta));
                DrawRow(12, ResourceStrings.GetString(1092258204) + GameUtilities.ToText(GameSettings.CounterEta));
                DrawRow(13, ResourceStrings.GetString(1092258178) + GameUtilities.ToText(GameSettings.CounterTheta));
                // Row 14 shows one of two fixed strings depending on whether CounterIota is zero,
                // instead of showing its number.
                string stageText = GameSettings.CounterIota == 0 ? ResourceStrings.GetString(1092258134) : ResourceStrings.GetString(1092258145);
                DrawRow(14, ResourceStrings.GetString(1092258123) + stageText);
                DrawRow(15, ResourceStrings.GetString(1092258095));
            }
        }
    }
}
