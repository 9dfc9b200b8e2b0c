/*
 * Credits roll registered in TileList and Weights. ScrollOffset starts at the scene height and
 * drops by one each collide tick until it reaches -1794, and after that every tick switches to
 * scene index 1. It also switches as soon as FlagMu, FlagNu or FlagRho is set; StartButton raises
 * FlagMu, and ActionButton and CenteredPanel raise FlagNu. DrawAnimated draws resource strings at
 * half the scene width and at ScrollOffset plus a line index times 48, so the whole block moves up
 * with the offset.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;
using System.Text;

public sealed class ScrollingCredits : GameObject
{
    /// <summary>
    /// The field initializer reads GameState.currentScene at construction, so a current scene must
    /// exist before this object is built.
    /// </summary>
    public float ScrollOffset = GameState.currentScene.Height;
    public ScrollingCredits(Vector2 pos)
        : base(pos)
    {
    }
    public ScrollingCredits(Vector2 pos, int id)
        : base(pos, id)
    {

    }
    public override void OnCreated()
    {
        Category = 50;
        Priority = 0;
        Label = ResourceStrings.GetString(1092270360);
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
        for (int i = 0; i < Slots.Length; i++ )
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Weights.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }
    public override void OnCollide(int caller, bool reset)
    {
        if (caller == -1 || caller == 0)
        {
            // With height 720, 2514 decrements bring the offset to -1794, and the switch happens
            // on the next tick. The last line sits 37 × 48 = 1776 below the offset, so at the
            // cutoff it is drawn at y -18.
            if (ScrollOffset > -1794f)
            {
                ScrollOffset--;
                // The flags are checked only while still scrolling; once the offset has run out,
                // the else path switches regardless.
                if (GameSettings.FlagMu || GameSettings.FlagNu || GameSettings.FlagRho)
                {
                    MouseHelper.SetCurrentSceneIndex(1);
                    return;
                }
            }
            else
            {
                MouseHelper.SetCurrentSceneIndex(1);
            }
        }
    }
    public override void DrawAnimated(int caller, bool reset)
    {
        if (caller == -1 || caller == 8)
        {
            if (Animated)
            {
                float centerX = GameState.currentScene.Width / 2;
                float lineIndex = 0f;
                // Each line is drawn at ScrollOffset + lineIndex × 48, so index 2 with offset 100
                // draws at 196.
                float lineSpacing = 48f;

                GameUtilities.SetTextAlignY(1);
                GameUtilities.SetTextAlignX(1);
                // White is set and at once replaced by highlight, so the first two lines are
                // LawnGreen.
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.SetFont(29);
                Color highlight = Color.LawnGreen;
                GameUtilities.SetDrawColor(highlight);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270335));
                // A step of 2 leaves one empty 48-pixel row, and a step of 1 puts the next line
                // directly below.
                lineIndex += 2;
                GameUtilities.SetDrawColor(highlight);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270317));
                lineIndex += 1;
                GameUtilities.SetDrawColor(Color.White);
                // The same resource id is drawn again at two later points in the roll.
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270303));
                lineIndex += 2;
                GameUtilities.SetDrawColor(highlight);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270282));
                lineIndex += 1;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270303));
                lineIndex += 2;
                GameUtilities.SetDrawColor(highlight);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270265));
                lineIndex += 1;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270303));
                lineIndex += 2;
                GameUtilities.SetDrawColor(highlight);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270254));
                lineIndex += 1;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270242));
                // No color change comes between these lines, so they all keep the white set above.
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270218));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270193));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270172));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270153));
                lineIndex += 2;
                GameUtilities.SetDrawColor(highlight);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270132));
                lineIndex += 1;
                GameUtilities.SetDrawColor(Color.White);
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270112));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092271101));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092271066));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092271020));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270987));
                lineIndex += 1;
                // The loop only advances lineIndex by 10, which leaves ten empty rows (480 pixels)
                // before the next block.
                for (int i = 0; i < 10; i++)
                {
                    lineIndex += 1;
                }
                GameUtilities.SetDrawColor(Color.White);
                // lineIndex is 34 here, so this line is drawn 1632 pixels below ScrollOffset.
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270941));
                lineIndex += 2;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270907));
                lineIndex += 1;
                GameUtilities.DrawTextAt(centerX, ScrollOffset + lineIndex * lineSpacing, ResourceStrings.GetString(1092270865));
                lineIndex += 1;
            }
        }
    }
}
