/*
 * Sets up a menu button that fixes its own display and movement defaults when created, copies its
 * start position into several fields, and registers itself in the current scene's object list and
 * in two typed lists. Its start handler centres it horizontally. Its enter handler passes pad and
 * mouse press and release cases to the base handlers by event id, and an id of -1 runs every case.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

public sealed class ActorSprite : MenuButton2 {

    public ActorSprite(Microsoft.Xna.Framework.Vector2 position) : base(position) {
    }

    public ActorSprite(Microsoft.Xna.Framework.Vector2 position, int id) : base(position, id) {
    }

    /// <summary>
    /// Category 29 matches the branch in GameScreen2.LoadContent that files pending objects into
    /// Zones. Deceleration and TurnRate start as the position, which are the same values
    /// GameScreen2.Update copies into them at the end of each frame.
    /// </summary>
    public override void OnCreated() {
        this.Category = 29;
        this.Priority = 0;
        this.Label = ResourceStrings.GetString(1092269701);
        this.SetFrame(7);
        this.SetFrameOverride(-1);
        this.Visible = false;
        this.FrameStep = 1f;
        this.X = this.Position.X;
        this.Y = this.Position.Y;
        this.Radius = this.X;
        this.Weight = this.Y;
        this.Deceleration = this.X;
        this.TurnRate = this.Y;
        this.Solid = false;
        this.Animated = true;
        for (var i = 0; i < this.Slots.Length; i++) {
            this.Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Zones.Add(this);
        GameState.currentScene.Cannons.Add(this);
        // GameScreen2.Update sets IsLoaded on its first pass, when it sends the start event to
        // every object. An object created after that would miss the event, so it starts itself
        // here.
        if (GameState.currentScene.IsLoaded) {
            this.OnStart(-1, false);
            IsMoving = true;
        }
    }

    public override void OnStart(int eventId, bool inherited) {
        if (eventId == -1 || eventId == 0) {
            RequiredMode = true;
            Caption = ResourceStrings.GetString(1092269079);
            Variant = 11;
            // With a Width of 1024 and a sprite column of 200, X becomes 512 - 100 = 412.
            this.X = GameState.currentScene.Width / 2 - this.GetSpriteColumn() / 2;
            base.OnStart(0, true);
        }
    }
    
    public override void OnEnter(int eventId, bool inherited) {
        if (eventId == -1 || eventId == 56) {
            if (GameUtilities.IsPadButtonReleased(1) && !MouseHelper.GetMouseVisible()) {
                base.OnEnter(56, true);
            }
        }
        if (eventId == -1 || eventId == 7) {
            // The object must be released under the pointer while the mouse is shown. If it was
            // already pressed, it becomes selected and raises GameSettings.FlagNu before the base
            // handler runs.
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible()) {
                if (IsPressed == true) {
                    IsSelected = true;
                    GameSettings.FlagNu = true;
                }
                base.OnEnter(7, true);
            }
        }
        if (eventId == -1 || eventId == 53) {
            if (GameUtilities.IsPadButtonPressed(1)) {
                base.OnEnter(53, true);
            }
        }
        if (eventId == -1 || eventId == 4) {
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY)) {
                base.OnEnter(4, true);
            }
        }
    }

    public override void OnCollide(int eventId, bool inherited) {
        if (eventId == -1 || eventId == 0) {
            base.OnCollide(0, true);
        }
    }
}
