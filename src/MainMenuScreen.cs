using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

/// <summary>
/// The main menu has items 0 to 7. Item 6 exists only while IsPaused is set; otherwise it is
/// neither drawn nor selectable.
/// </summary>
public sealed class MainMenuScreen : GameObject
{
    /// <summary>
    /// Because this is static, the highlighted item survives when the menu object is recreated.
    /// </summary>
    public static int SelectedIndex;
    private bool suppressBackKey;
    public int MaxIndex = 7;
    public List<float> BoundsLeft = new List<float>();
    public List<float> BoundsRight = new List<float>();
    public List<float> BoundsTop = new List<float>();
    public List<float> BoundsBottom = new List<float>();
    static MainMenuScreen()
    {
    }
    public MainMenuScreen(Vector2 position) : base(position)
    {
    }
    public MainMenuScreen(Vector2 position, int id) : base(position, id)
    {
    }
    public override void OnCreated()
    {
        Category = 1;
        Priority = 0;
        Label = ResourceStrings.GetString(1092257753);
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
        GameState.currentScene.Enemies.Add(this);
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
            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            {
                GameSettings.ElapsedSeconds = MouseHelper.mouseDeltaX;
                GameSettings.TotalSeconds = MouseHelper.mouseDeltaY;
                EnemyPathBuilder.BuildPaths();
            }
        }
    }
    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            if (!GameSettings.IsLocked)
            {
                // When not paused, item 6 is hidden, so a selection left on it moves to item 0.
                if (!GameSettings.IsPaused && SelectedIndex == 6)
                {
                    SelectedIndex = 0;
                }
                EnemyPathBuilder.BuildPaths();
                int previousIndex = SelectedIndex;
                if (GameSettings.IsRunning)
                {
                    SelectedIndex--;
                    if (SelectedIndex < 0)
                    {
                        SelectedIndex = MaxIndex;
                    }
                    // When not paused, moving up skips item 6 and goes from 7 to 5.
                    if (SelectedIndex == 6 && !GameSettings.IsPaused)
                    {
                        SelectedIndex = 5;
                    }
                }
                if (GameSettings.IsPending)
                {
                    SelectedIndex++;
                    if (SelectedIndex > MaxIndex)
                    {
                        SelectedIndex = 0;
                    }
                    // When not paused, moving down skips item 6 and goes from 5 to 7.
                    if (SelectedIndex == 6 && !GameSettings.IsPaused)
                    {
                        SelectedIndex = 7;
                    }
                }
                // SeriesOne to SeriesFour hold the left, top, right and bottom edges of each
                // item's mouse box, matched by index.
                for (int i = 0; i < GameSettings.SeriesOne.Count; i++)
                {
                    float left = GameSettings.SeriesOne[i];
                    float top = GameSettings.SeriesTwo[i];
                    float right = GameSettings.SeriesThree[i];
                    float bottom = GameSettings.SeriesFour[i];
                    if (left <= MouseHelper.mouseDeltaX && right >= MouseHelper.mouseDeltaX && top <= MouseHelper.mouseDeltaY && bottom >= MouseHelper.mouseDeltaY)
                    {
                        if (GameSettings.FlagOmicron)
                        {
                            // With only 7 boxes, item 6 is hidden, so the seventh box belongs to
                            // item 7.
                            if (GameSettings.SeriesOne.Count == 7 && i == 6)
                            {
                                SelectedIndex = 7;
                            }
                            else
                            {
                                SelectedIndex = i;
                            }
                        }
                        // A press over an item counts as a confirm. Because selection by mouse
                        // happens first, the item under the mouse is the one that gets activated.
                        if (GameSettings.FlagPi)
                        {
                            GameSettings.FlagMu = true;
                        }
                    }
                }
                if (SelectedIndex != previousIndex)
                {
                    LayerZeroReset.ApplyZero();
                }
                // Each destination sets IsLocked. That stops this whole handler from running again
                // until something clears it.
                if (GameSettings.FlagMu)
                {
                    switch (SelectedIndex)
                    {
                    case 0:
                        GameSettings.LocalizedFooter = ResourceStrings.GetString(1092265581);
                        MouseHelper.SetCurrentSceneIndex(2);
                        GameSettings.IsLocked = true;
                        break;
                    case 1:
                        MouseHelper.SetCurrentSceneIndex(3);
                        GameSettings.IsLocked = true;
                        break;
                    case 2:
                        MouseHelper.SetCurrentSceneIndex(4);
                        GameSettings.IsLocked = true;
                        break;
                    case 3:
                        MouseHelper.SetCurrentSceneIndex(6);
                        GameSettings.IsLocked = true;
                        break;
                    case 4:
                        MouseHelper.SetCurrentSceneIndex(5);
                        GameSettings.IsLocked = true;
                        break;
                    case 5:
                        MouseHelper.SetCurrentSceneIndex(8);
                        GameSettings.IsLocked = true;
                        break;
                    case 6:
                        NoOpAction.DoNothing();
                        break;
                    case 7:
                        {
                            // Item 7 opens scene 7 while paused. Otherwise it closes the game.
                            if (GameSettings.IsPaused)
                            {
                                MouseHelper.SetCurrentSceneIndex(7);
                                GameSettings.IsLocked = true;
                            }
                            else
                            {
                                // isLoading makes sure the dialog and the exit happen only once,
                                // even if confirm is seen again.
                                if (!GameState.isLoading)
                                {
                                    GameState.isLoading = true;
                                    // Full screen is turned off first so that the Windows Forms
                                    // dialog can be seen. ShowDialog blocks until it is closed,
                                    // and the game exits after that.
                                    if (GameState.Window.Graphics.IsFullScreen)
                                    {
                                        GameState.Window.Graphics.ToggleFullScreen();
                                    }
#if WINDOWS
                                    PromotionForm promotionForm = new PromotionForm();
                                    promotionForm.ShowDialog();
#endif
                                    GameState.Window.Exit();
                                }
                            }
                            break;
                        }
                    }
                }
                if (!suppressBackKey)
                {
                    // Back behaves like item 7: it goes to scene 7 while paused and closes the
                    // game otherwise.
                    if (GameSettings.FlagNu)
                    {
                        if (GameSettings.IsPaused)
                        {
                            MouseHelper.SetCurrentSceneIndex(7);
                            GameSettings.IsLocked = true;
                            return;
                        }
                        if (!GameState.isLoading)
                        {
                            GameState.isLoading = true;
                            if (GameState.Window.Graphics.IsFullScreen)
                            {
                                GameState.Window.Graphics.ToggleFullScreen();
                            }
#if WINDOWS
                            PromotionForm promotionForm = new PromotionForm();
                            promotionForm.ShowDialog();
#endif
                            GameState.Window.Exit();
                        }
                    }
                }
            }
        }
    }
    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (Animated)
            {
                // Rows are 36 pixels apart, starting at y 350. The row counter only advances for
                // items that are drawn, so when not paused, item 7 sits directly below item 5.
                int row = 0;
                int centerX = GameState.currentScene.Width / 2;
                int top = 350;
                int rowHeight = 36;
                GameUtilities.SetTextAlignX(1);
                GameUtilities.SetTextAlignY(0);
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(0);
                if (SelectedIndex == 0)
                {
                    GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.SetFont(0);
                }
                GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092257727));
                row++;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(0);
                if (SelectedIndex == 1)
                {
                    GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.SetFont(0);
                }
                GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092257700));
                row++;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(0);
                if (SelectedIndex == 2)
                {
                    GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.SetFont(0);
                }
                GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092257679));
                row++;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(0);
                if (SelectedIndex == 3)
                {
                    GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.SetFont(0);
                }
                GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092257661));
                row++;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(0);
                if (SelectedIndex == 4)
                {
                    GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.SetFont(0);
                }
                GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092257632));
                row++;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(0);
                if (SelectedIndex == 5)
                {
                    GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.SetFont(0);
                }
                GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092270335));
                row++;
                if (GameSettings.IsPaused)
                {
                    GameUtilities.SetDrawColor(Color.White);
                    GameUtilities.SetFont(0);
                    if (SelectedIndex == 6)
                    {
                        GameUtilities.SetDrawColor(Color.Yellow);
                        GameUtilities.SetFont(0);
                    }
                    GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092257618));
                    row++;
                }
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(0);
                if (SelectedIndex == 7)
                {
                    GameUtilities.SetDrawColor(Color.Yellow);
                    GameUtilities.SetFont(0);
                }
                GameUtilities.DrawTextAt(centerX, top + row * rowHeight, ResourceStrings.GetString(1092269177));
                row++;
                // Resets the text state so that later drawing does not inherit the menu's font,
                // colour or alignment.
                GameUtilities.SetFont(1);
                GameUtilities.SetTextAlignX(0);
                GameUtilities.SetTextAlignY(0);
                GameUtilities.SetDrawColor(Color.White);
            }
        }
    }
}
