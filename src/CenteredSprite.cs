/*
 * Defines an invisible, non-solid scene object. It adds itself to the current scene's TileList and
 * Bonuses, and its start event moves X to the horizontal middle of the scene.
 */
using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public sealed class CenteredSprite : GameObject
{
    public CenteredSprite(Vector2 position) : base(position)
    {
    }
    public CenteredSprite(Vector2 position, int objectId) : base(position, objectId)
    {
    }
    public override void OnCreated()
    {
        Category = 16;
        Priority = 0;
        Label = ResourceStrings.GetString(1092257585);
        SetFrame(8);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        // Radius, Weight, Deceleration and TurnRate copy the spawn X and Y, so they keep the
        // position from before OnStart recentres X.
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
        GameState.currentScene.Bonuses.Add(this);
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
            // Integer division: a scene 1024 wide puts X at 512, and an odd width of 1023 gives
            // 511.
            X = GameState.currentScene.Width / 2;
        }
    }
}
