using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
/// <summary>
/// Scene 0, the first one shown. It spawns only the persistent FrameOverlay, whose start event
/// moves on to scene 1; the overlay goes along, since it is Visible. Update runs the start pass
/// and then the pending scene switch. Draw renders once, without views.
/// </summary>
public sealed class MenuScreenPanel : Level {

    public MenuScreenPanel() {
        // Fade in and fade out each take 0.2 seconds.
        base.SetTransitionOnTime(TimeSpan.FromSeconds(0.20000000298023224));
        base.SetTransitionOffTime(TimeSpan.FromSeconds(0.20000000298023224));
    }

    public override void LoadContent() {
        base.LoadContent();
        // Objects register themselves with GameState.currentScene, so it is set first.
        GameState.currentScene = this;
        Screens.Scenes[0] = this;
        // Every queued object goes into TileList; category 0, the only one this scene has, also
        // goes into Bullets.
        for (var i = 0; i < GameState.pendingDestroy.Count; i++) {
            this.TileList.Add(GameState.pendingDestroy[i]);
            if (GameState.pendingDestroy[i].Category == 0) {
                this.Bullets.Add(GameState.pendingDestroy[i] as FrameOverlay);
            }
        }
        GameState.pendingDestroy.Clear();
        if (this.IsPaused == false) {
            this.SceneIndex = 0;
            this.Title = string.Empty;
            this.Width = 1024;
            this.Height = 768;
            this.IsComplete = false;
            this.ShowHud = false;
            this.IsDirty = true;
            this.CameraPosition = new Microsoft.Xna.Framework.Vector3(0f, 0f, 0f);
            this.FrameRate = 60;
            GameUtilities.SpawnObject(0, 0, 0, 100001);
            GameState.Window.TargetElapsedTime = TimeSpan.FromSeconds(1.0 / ((double)(this.FrameRate)));
        }
        GameState.ApplyBackBufferSize();
        this.ScreenManager().Game.ResetElapsedTime();
    }

    public override void UnloadContent() {
        this.Content.Unload();
    }

    /// <summary>
    /// The first active frame runs the start pass: event 0, then 7/2 (game start), then 7/4. The
    /// overlay's event 0 asks for scene 1, and the switch happens at the end of that frame.
    /// </summary>
    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        if (this.IsActive()) {
            if (!IsPaused) {
                this.IsLoaded = true;
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 0, -1, false);
                    Tiles[index].IsMoving = true;
                }
                if (GameState.isPaused == false) {
                    Tiles = (TileList.ToArray());
                    for (var index = 0; index < Tiles.Length; index++) {
                        GameState.DispatchEvent(Tiles[index], 7, 2, false);
                    }
                    GameState.isPaused = true;
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 7, 4, false);
                }
                this.IsPaused = true;
            }
            GameState.CleanupSounds();
            // -1337 means no switch is pending.
            if ((GameState.requestedSceneIndex != -1337)) {
                if ((GameState.requestedSceneIndex >= 0)) {
                    GameState.SwitchScene(GameState.requestedSceneIndex);
                }
                GameState.requestedSceneIndex = -1337;
            }
        }
    }

    public override void HandleInput(InputState input) {
        if ((input == null)) {
            throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
        }
        KeyboardPoller.PollKeys();
        MouseInput.Update();
        GamePadInput.LoadStates(input);
    }

    public override void Draw(GameTime gameTime) {
        // Nothing is drawn until Update has run the start pass.
        if (this.IsPaused) {
            GameState.Window.postProcess.BeginDraw();
            GameState.UpdateFps(gameTime);
            // MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
            GameState.Window.Window.Title = this.Title == string.Empty ? " " : this.Title;
            if (this.IsDirty) {
                this.ScreenManager().GraphicsDevice.Clear(new Microsoft.Xna.Framework.Color(this.CameraPosition.X / 255f, this.CameraPosition.Y / 255f, this.CameraPosition.Z / 255f));
            }
            GameState.nextScene = this;
            this.TileList = (from GameObject item in this.TileList orderby -item.Priority select item).ToList();
            this.SpriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
            // -1 tells event handlers that no view is active: this scene uses no views or
            // backgrounds.
            this.Timer = -1;
            Tiles = (TileList.ToArray());
            for (var index = 0; index < Tiles.Length; index++) {
                GameState.DispatchEvent(Tiles[index], 8, -1, false);
            }
            this.SpriteBatch.End();
            if (this.TransitionPosition() > 0f) {
                this.ScreenManager().FadeBackBufferToBlack(255 - this.Alpha());
            }
        }
    }
}
