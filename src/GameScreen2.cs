/*
 * Runs one game scene. On load it adopts the objects queued in GameState.pendingDestroy and sorts
 * them into typed lists by Category. On the first load only, it also sets scene defaults, eight
 * views and eight background layers, spawns five objects and fixes the frame step. Update sends
 * the start events on its first active pass and sets IsPaused. Each later pass runs a fixed
 * sequence of event rounds, moves objects along paths or by velocity, records end-of-frame values,
 * advances animation tracks and applies any requested scene switch. Draw renders nothing until
 * that first pass has set IsPaused.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SpriteSheetRuntime;
public sealed class GameScreen2 : Level {

    /// <summary>
    /// Tied to the graphics device, so it is built in LoadContent and rebuilt whenever F4 toggles
    /// full screen.
    /// </summary>
    private PrimitiveBatch primitiveBatch = null;

    public GameScreen2() {
        // Both transitions last 0.2 s, and Draw fades toward black only while a transition is
        // under way.
        base.SetTransitionOnTime(TimeSpan.FromSeconds(0.20000000298023224));
        base.SetTransitionOffTime(TimeSpan.FromSeconds(0.20000000298023224));
    }

    public override void LoadContent() {
        base.LoadContent();
        this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);
        // Objects created during load, such as ActorSprite in OnCreated, add themselves to
        // GameState.currentScene. This scene must therefore be current before the spawns below.
        GameState.currentScene = this;
        Screens.Scenes[3] = this;
        // Every pending object goes into TileList and into at most one typed list chosen by its
        // Category. A Category outside 0 to 51 puts it in TileList alone. Because as gives null
        // for an object of another type, a Category that does not match its class adds null to the
        // typed list while the object still sits in TileList.
        for (var index0 = 0; index0 < GameState.pendingDestroy.Count; index0++) {
            this.TileList.Add(GameState.pendingDestroy[index0]);
            if (GameState.pendingDestroy[index0].Category == 0) {
                this.Bullets.Add(GameState.pendingDestroy[index0] as FrameOverlay);
            } else if (GameState.pendingDestroy[index0].Category == 1) {
                this.Enemies.Add(GameState.pendingDestroy[index0] as MainMenuScreen);
            } else if (GameState.pendingDestroy[index0].Category == 2) {
                this.Pickups.Add(GameState.pendingDestroy[index0] as PuzzleScreen);
            } else if (GameState.pendingDestroy[index0].Category == 3) {
                this.Doors.Add(GameState.pendingDestroy[index0] as OptionsScreen);
            } else if (GameState.pendingDestroy[index0].Category == 4) {
                this.Switches.Add(GameState.pendingDestroy[index0] as HighScoreScreen);
            } else if (GameState.pendingDestroy[index0].Category == 5) {
                this.Platforms.Add(GameState.pendingDestroy[index0] as ScoreHistoryScreen);
            } else if (GameState.pendingDestroy[index0].Category == 6) {
                this.Ladders.Add(GameState.pendingDestroy[index0] as Actor);
            } else if (GameState.pendingDestroy[index0].Category == 7) {
                this.Spawners.Add(GameState.pendingDestroy[index0] as OptionsMenu);
            } else if (GameState.pendingDestroy[index0].Category == 8) {
                this.Triggers.Add(GameState.pendingDestroy[index0] as RicochetSpawner);
            } else if (GameState.pendingDestroy[index0].Category == 9) {
                this.Projectiles.Add(GameState.pendingDestroy[index0] as HomingChaser);
            } else if (GameState.pendingDestroy[index0].Category == 10) {
                this.Walls.Add(GameState.pendingDestroy[index0] as FadingEffect);
            } else if (GameState.pendingDestroy[index0].Category == 11) {
                this.Sounds.Add(GameState.pendingDestroy[index0] as Bouncer);
            } else if (GameState.pendingDestroy[index0].Category == 12) {
                this.Emitters.Add(GameState.pendingDestroy[index0] as ValueReadout);
            } else if (GameState.pendingDestroy[index0].Category == 13) {
                this.Checkpoints.Add(GameState.pendingDestroy[index0] as LinkedSlider);
            } else if (GameState.pendingDestroy[index0].Category == 14) {
                this.Hazards.Add(GameState.pendingDestroy[index0] as ToggleButton);
            } else if (GameState.pendingDestroy[index0].Category == 15) {
                this.Signs.Add(GameState.pendingDestroy[index0] as ProgressGate);
            } else if (GameState.pendingDestroy[index0].Category == 16) {
                this.Bonuses.Add(GameState.pendingDestroy[index0] as CenteredSprite);
            } else if (GameState.pendingDestroy[index0].Category == 17) {
                this.Portals.Add(GameState.pendingDestroy[index0] as PendingSlot);
            } else if (GameState.pendingDestroy[index0].Category == 18) {
                this.Cannons.Add(GameState.pendingDestroy[index0] as MenuButton2);
            } else if (GameState.pendingDestroy[index0].Category == 19) {
                this.Bridges.Add(GameState.pendingDestroy[index0] as PlayerUnit);
            } else if (GameState.pendingDestroy[index0].Category == 20) {
                this.Ropes.Add(GameState.pendingDestroy[index0] as PulseUnit);
            } else if (GameState.pendingDestroy[index0].Category == 21) {
                this.Crates.Add(GameState.pendingDestroy[index0] as CenteredButton);
            } else if (GameState.pendingDestroy[index0].Category == 22) {
                this.Springs.Add(GameState.pendingDestroy[index0] as CenteredPanel);
            } else if (GameState.pendingDestroy[index0].Category == 23) {
                this.Turrets.Add(GameState.pendingDestroy[index0] as SpikeUnit);
            } else if (GameState.pendingDestroy[index0].Category == 24) {
                this.Lights.Add(GameState.pendingDestroy[index0] as TrapUnit);
            } else if (GameState.pendingDestroy[index0].Category == 25) {
                this.Cameras.Add(GameState.pendingDestroy[index0] as TimedTrapUnit);
            } else if (GameState.pendingDestroy[index0].Category == 26) {
                this.Animations.Add(GameState.pendingDestroy[index0] as ActionButton);
            } else if (GameState.pendingDestroy[index0].Category == 27) {
                this.Effects.Add(GameState.pendingDestroy[index0] as StartButton);
            } else if (GameState.pendingDestroy[index0].Category == 28) {
                this.Props.Add(GameState.pendingDestroy[index0] as ShieldUnit);
            } else if (GameState.pendingDestroy[index0].Category == 29) {
                // ActorSprite sets its own Category to 29, so it always lands here.
                this.Zones.Add(GameState.pendingDestroy[index0] as ActorSprite);
            } else if (GameState.pendingDestroy[index0].Category == 30) {
                this.Barriers.Add(GameState.pendingDestroy[index0] as ChainedUnit);
            } else if (GameState.pendingDestroy[index0].Category == 31) {
                this.Rails.Add(GameState.pendingDestroy[index0] as SwitchUnit);
            } else if (GameState.pendingDestroy[index0].Category == 32) {
                this.Fans.Add(GameState.pendingDestroy[index0] as HoldUnit);
            } else if (GameState.pendingDestroy[index0].Category == 33) {
                this.Mirrors.Add(GameState.pendingDestroy[index0] as RelayUnit);
            } else if (GameState.pendingDestroy[index0].Category == 34) {
                this.Anchors.Add(GameState.pendingDestroy[index0] as BurstUnit);
            } else if (GameState.pendingDestroy[index0].Category == 35) {
                this.Beacons.Add(GameState.pendingDestroy[index0] as PanelControl);
            } else if (GameState.pendingDestroy[index0].Category == 36) {
                this.Shields.Add(GameState.pendingDestroy[index0] as StatSliderTwo);
            } else if (GameState.pendingDestroy[index0].Category == 37) {
                this.Wires.Add(GameState.pendingDestroy[index0] as StatSliderThree);
            } else if (GameState.pendingDestroy[index0].Category == 38) {
                this.Tokens.Add(GameState.pendingDestroy[index0] as StatSliderFive);
            } else if (GameState.pendingDestroy[index0].Category == 39) {
                this.Gates.Add(GameState.pendingDestroy[index0] as FirstOptionButton);
            } else if (GameState.pendingDestroy[index0].Category == 40) {
                this.Levers.Add(GameState.pendingDestroy[index0] as SecondOptionButton);
            } else if (GameState.pendingDestroy[index0].Category == 41) {
                this.Pipes.Add(GameState.pendingDestroy[index0] as StatSliderOne);
            } else if (GameState.pendingDestroy[index0].Category == 42) {
                this.Ramps.Add(GameState.pendingDestroy[index0] as StatSliderFour);
            } else if (GameState.pendingDestroy[index0].Category == 43) {
                this.Stairs.Add(GameState.pendingDestroy[index0] as StatSliderSix);
            } else if (GameState.pendingDestroy[index0].Category == 44) {
                this.Markers.Add(GameState.pendingDestroy[index0] as LeadGuardUnit);
            } else if (GameState.pendingDestroy[index0].Category == 45) {
                this.Platformers.Add(GameState.pendingDestroy[index0] as ConfirmButton);
            } else if (GameState.pendingDestroy[index0].Category == 46) {
                this.Buttons.Add(GameState.pendingDestroy[index0] as MenuButton);
            } else if (GameState.pendingDestroy[index0].Category == 47) {
                this.Keys.Add(GameState.pendingDestroy[index0] as GlowUnit);
            } else if (GameState.pendingDestroy[index0].Category == 48) {
                this.Vents.Add(GameState.pendingDestroy[index0] as DriftingOrb);
            } else if (GameState.pendingDestroy[index0].Category == 49) {
                this.Chains.Add(GameState.pendingDestroy[index0] as FadeOutSprite);
            } else if (GameState.pendingDestroy[index0].Category == 50) {
                this.Weights.Add(GameState.pendingDestroy[index0] as ScrollingCredits);
            } else if (GameState.pendingDestroy[index0].Category == 51) {
                this.Nets.Add(GameState.pendingDestroy[index0] as TimedPickup);
            }
        }
        // Emptied after the loop so the next scene to load does not adopt the same objects again.
        GameState.pendingDestroy.Clear();
        // Update sets IsPaused once its first pass has run. A later load of this screen skips the
        // settings, views, layers and spawns below and keeps the objects already in place.
        if (this.IsPaused == false) {
            this.SceneIndex = 3;
            this.Title = string.Empty;
            // The scene is 1024 by 768, while each view below is 640 by 480. ActorSprite centres
            // itself on this Width.
            this.Width = 1024;
            this.Height = 768;
            this.IsComplete = false;
            this.ShowHud = false;
            this.IsDirty = true;
            // Draw uses CameraPosition as the clear colour, dividing each part by 255, so (0, 0,
            // 0) clears to black.
            this.CameraPosition = new Microsoft.Xna.Framework.Vector3(0f, 0f, 0f);
            this.FrameRate = 60;
            // Eight identical view records. Draw only reads them when ShowHud is true, and ShowHud
            // is false here, so Draw takes its single-pass branch.
            this.Particles[0] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            this.Particles[1] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            this.Particles[2] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            this.Particles[3] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            this.Particles[4] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            this.Particles[5] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            this.Particles[6] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            this.Particles[7] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32, 32), new Microsoft.Xna.Framework.Vector2(-1, -1));
            // Eight identical background layers. Update calls Update on each one, and Draw draws
            // the non-null ones in index order before any object.
            this.Sprites[0] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            this.Sprites[1] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            this.Sprites[2] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            this.Sprites[3] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            this.Sprites[4] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            this.Sprites[5] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            this.Sprites[6] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            this.Sprites[7] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0, 0), new Microsoft.Xna.Framework.Vector2(0, 0));
            GameUtilities.SpawnObject(0, 0, 3, 100003);
            GameUtilities.SpawnObject(368, 336, 21, 100041);
            GameUtilities.SpawnObject(368, 416, 22, 100042);
            GameUtilities.SpawnObject(676, 78, 20, 100043);
            GameUtilities.SpawnObject(676, 158, 19, 100044);
            // FrameRate sets the fixed step. 60 gives 1/60 s, about 16.7 ms. A FrameRate of 0 would give
            // an infinite span, which TimeSpan.FromSeconds rejects with an OverflowException.
            GameState.Window.TargetElapsedTime = TimeSpan.FromSeconds(1.0 / ((double)(this.FrameRate)));
        }
        // Resetting elapsed time after setup keeps the time spent loading from counting as one
        // long first frame.
        GameState.ApplyBackBufferSize();
        this.ScreenManager().Game.ResetElapsedTime();
    }

    /// <summary>
    /// Releases the assets loaded through this screen's own ContentManager.
    /// </summary>
    public override void UnloadContent() {
        this.Content.Unload();
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen) {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        // Nothing below runs while the screen is inactive, including the scene switch check at the
        // end.
        if (this.IsActive()) {
            if (KeyboardPoller.F4KeyPressed) {
                GameState.Window.Graphics.ToggleFullScreen();
                this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);
            }
            // On the first pass IsLoaded is set, so objects created later start themselves. Every
            // object gets event 0 and is marked moving, then receives events 7/2 and 7/4.
            // GameState.isPaused is static, so the 7/2 round runs only once across all scenes that
            // share it. Setting IsPaused sends every later frame to the other branch.
            if (!IsPaused) {
                this.IsLoaded = true;
                // Each round works on a fresh array copy of TileList, so a handler may add or
                // remove objects without breaking the loop. New objects join in the next round,
                // and an object removed mid-round still gets the rest of that round.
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
            } else {
                // Event rounds run in a fixed order, and each sees the state left by the rounds
                // before it: 3/1, 2, 5, 9, 10, 6 and 3/0, then movement and backgrounds, then 7/0,
                // 7/1, 4 and 3/2.
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 3, 1, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 2, -1, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 5, -1, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 9, -1, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 10, -1, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 6, -1, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 3, 0, false);
                }
                // This loop walks TileList itself rather than a copy, so nothing inside it may add
                // to or remove from the list, or the enumerator throws.
                foreach (GameObject item in TileList) {
                    // The object's point plus 16 on each axis is steered toward the current path
                    // node. Each step is PathOffset × Z / 100, so a PathOffset of 4 and a Z of 50
                    // give 2 px per frame. Degrees become radians through the 0.0174… factor, and
                    // the sine is subtracted because screen Y grows downward. A PathOffset of zero
                    // or less leaves the object still.
                    if (item.MovePath != null) {
                        if (item.PathOffset > 0) {
                            if (item.PathIndex != item.MovePath.Children.Count) {
                                item.SetAngle((float)(GameUtilities.AngleBetween(item.X + 16f, item.Y + 16f, item.MovePath.Children[item.PathIndex].X, item.MovePath.Children[item.PathIndex].Y)));
                                item.X += ((float)((Math.Cos(0.017453292519943295 * item.GetAngle()) * (item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0)))));
                                item.Y += ((float)(-Math.Sin(0.017453292519943295 * item.GetAngle()) * (item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0))));
                                var distance = GameUtilities.DistanceBetween(item.X + 16f, item.Y + 16f, item.MovePath.Children[item.PathIndex].X, item.MovePath.Children[item.PathIndex].Y);
                                // Once the node is within one step, the object moves on to the
                                // next node. At the last node it snaps so that its point plus 16
                                // sits exactly on the node. PathIndex then equals Count, and the
                                // guard above stops all further path movement.
                                if (distance <= item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0)) {
                                    if (item.PathIndex == item.MovePath.Children.Count - 1) {
                                        item.X = item.MovePath.Children[item.PathIndex].X - 16;
                                        item.Y = item.MovePath.Children[item.PathIndex].Y - 16;
                                        item.PathIndex++;
                                    } else {
                                        item.PathIndex++;
                                    }
                                }
                            }
                        }
                        // Position is kept equal to X and Y in both branches so code that reads
                        // Position sees where the object ended this frame.
                        item.Position.X = item.X;
                        item.Position.Y = item.Y;
                    } else {
                        // ScrollY works as a thrust added to the velocity each frame along
                        // StartAngle. With StartAngle 90 and ScrollY 2, the X part gains about 0
                        // and the Y part drops by 2, so the object speeds up upward.
                        if (item.ScrollY != 0) {
                            item.SetVectorX(item.GetVectorX() + ((float)(Math.Cos(0.017453292519943295 * item.StartAngle) * item.ScrollY)));
                            item.SetVectorY(item.GetVectorY() + ((float)(-Math.Sin(0.017453292519943295 * item.StartAngle) * item.ScrollY)));
                        }
                        // ScrollX × 3 is taken off each velocity part toward zero and clamped
                        // there, so friction cannot reverse the motion. With a velocity of 5 and a
                        // ScrollX of 1, the part goes to 2 and then to 0 instead of -1. The two
                        // axes slow separately, so a diagonal motion does not keep its direction
                        // as it slows.
                        if (item.GetVectorX() != 0) {
                            if (item.ScrollX != 0) {
                                if (item.GetVectorX() > 0) {
                                    item.SetVectorX(item.GetVectorX() - (((float)(item.ScrollX)) * 3f));
                                    if (item.GetVectorX() < 0) {
                                        item.SetVectorX(0f);
                                    }
                                } else if (item.GetVectorX() < 0) {
                                    item.SetVectorX(item.GetVectorX() + (((float)(item.ScrollX)) * 3f));
                                    if (item.GetVectorX() > 0) {
                                        item.SetVectorX(0f);
                                    }
                                }
                            }
                        }
                        if (item.GetVectorY() != 0) {
                            if (item.ScrollX != 0) {
                                if (item.GetVectorY() > 0) {
                                    item.SetVectorY(item.GetVectorY() - (((float)(item.ScrollX)) * 3f));
                                    if (item.GetVectorY() < 0) {
                                        item.SetVectorY(0f);
                                    }
                                } else if (item.GetVectorY() < 0) {
                                    item.SetVectorY(item.GetVectorY() + (((float)(item.ScrollX)) * 3f));
                                    if (item.GetVectorY() > 0) {
                                        item.SetVectorY(0f);
                                    }
                                }
                            }
                        }
                        // The object moves by the velocity only after thrust and friction have
                        // been applied for this frame.
                        item.X += item.GetVectorX();
                        item.Y += item.GetVectorY();
                        item.Position.X = item.X;
                        item.Position.Y = item.Y;
                    }
                }
                foreach (SpriteSpecWithSpeed background in Sprites) {
                    background.Update();
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 7, 0, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 7, 1, false);
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 4, -1, false);
                }
                // After the 3/2 round, scale, frame, position and heading are copied into MinSpeed
                // through Range, and the snapshot and backup flags are cleared. During the next
                // frame's events, these fields therefore hold this frame's final values.
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 3, 2, false);
                    Tiles[index].MinSpeed = Tiles[index].ScaleX;
                    Tiles[index].MaxSpeed = Tiles[index].ScaleY;
                    Tiles[index].Acceleration = Tiles[index].GetFrameOrDefault();
                    Tiles[index].Deceleration = Tiles[index].Position.X;
                    Tiles[index].TurnRate = Tiles[index].Position.Y;
                    Tiles[index].Range = Tiles[index].GetHeading();
                    Tiles[index].SetSnapshotTaken(false);
                    Tiles[index].SetBackup(false);
                }
                // Each track counts frames in Loops. Once Loops reaches Speed + Height, for
                // example 10 + 5 = 15, the head of Frames is dropped. The head stays only while it
                // differs from TotalLoops and some object's Id equals it. After a drop, Loops
                // restarts and TotalLoops takes the new head. Elapsed wraps at Height.
                foreach (AnimationTrack track in GameState.effects) {
                    track.Loops++;
                    // Frame is reset to 0 and Elapsed is advanced every frame, whether or not the
                    // head is dropped.
                    track.Frame = 0;
                    track.Elapsed++;
                    if ((track.Loops >= (track.Speed + track.Height))) {
                        if ((track.Frames.Count > 0)) {
                            // TotalLoops is set to the new head right after each drop, so a head
                            // reached that way is dropped as soon as its time is up. Only a head
                            // that differs from TotalLoops can be held back by a matching live
                            // object. The check reads the live TileList, so objects created this
                            // frame count.
                            var waiting = (track.Frames[0] != track.TotalLoops) && TileList.Any(item => item.Id == track.Frames[0]);
                            if (!waiting) {
                                track.Frames.RemoveAt(0);
                                track.Loops = 0;
                                if ((track.Frames.Count > 0)) {
                                    track.TotalLoops = track.Frames[0];
                                }
                            }
                        }
                    }
                    if ((track.Elapsed >= track.Height)) {
                        track.Elapsed = 0;
                    }
                }
            }
            // Runs on the first pass as well as on later ones.
            GameState.CleanupSounds();
            // -1337 means no request. Any other negative value is cleared without switching
            // scenes.
            if ((GameState.requestedSceneIndex != -1337)) {
                if ((GameState.requestedSceneIndex >= 0)) {
                    GameState.SwitchScene(GameState.requestedSceneIndex);
                }
                GameState.requestedSceneIndex = -1337;
            }
        }
    }
    
    /// <summary>
    /// Input arrives from the screen manager. Keyboard, mouse and pad states are refreshed here,
    /// and these are the states the F4 check and the objects' button and pointer tests read.
    /// </summary>
    public override void HandleInput(InputState input) {
        if ((input == null)) {
            throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
        }
        KeyboardPoller.PollKeys();
        MouseInput.Update();
        GamePadInput.LoadStates(input);
    }

    public override void Draw(GameTime gameTime) {
        // IsPaused turns true only after Update's first pass, so nothing is drawn before every
        // object has had its start events.
        if (this.IsPaused) {
            GameState.Window.postProcess.BeginDraw();
            GameState.UpdateFps(gameTime);
            // MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
            GameState.Window.Window.Title = this.Title == string.Empty ? " " : this.Title;
            // Colour parts are divided by 255. A CameraPosition of (255, 128, 0) clears to (1,
            // about 0.5, 0).
            if (this.IsDirty) {
                this.ScreenManager().GraphicsDevice.Clear(new Microsoft.Xna.Framework.Color(this.CameraPosition.X / 255f, this.CameraPosition.Y / 255f, this.CameraPosition.Z / 255f));
            }
            GameState.nextScene = this;
            // TileList is replaced each frame by a new list sorted by descending Priority. OrderBy
            // is stable, so objects with equal Priority keep their order. Higher-priority objects
            // are drawn first and so end up under lower-priority ones, and Update's next rounds
            // use this order too.
            this.TileList = (from GameObject item in this.TileList orderby -item.Priority select item).ToList();
            if ((this.ShowHud == true)) {
                // Timer holds the view being drawn; only views with IsScalable set are drawn. A
                // view whose Layer is not -1 follows the first object whose Id equals it. The
                // target is kept at least Origin from each edge. A BaseSize of -1 snaps the view;
                // otherwise it moves BaseSize per frame.
                for (var view = 0; (view < this.Particles.Length); view++) {
                    // Timer tells the draw handlers which view is being drawn, and it also picks
                    // the viewport below.
                    this.Timer = view;
                    if (this.Particles[view].IsScalable) {
                        if ((this.Particles[view].Layer != -1)) {
                            var target = this.TileList.FirstOrDefault((item) => (item.Id == this.Particles[view].Layer));
                            if ((target != null)) {
                                // Left edge: with Origin.X 32, Bounds.X 100 and a target X of 90,
                                // 100 > 90 - 32 = 58. A BaseSize.X of -1 sets Bounds.X to 58,
                                // while a BaseSize.X of 4 moves it to 96 for this frame.
                                if ((this.Particles[view].Bounds.X > (Math.Floor(((float)(target.X))) - this.Particles[view].Origin.X))) {
                                    if ((this.Particles[view].BaseSize.X == -1f)) {
                                        this.Particles[view].Bounds.X = Convert.ToInt32(Math.Floor(((float)(target.X))) - this.Particles[view].Origin.X);
                                    } else {
                                        this.Particles[view].Bounds.X -= Convert.ToInt32(this.Particles[view].BaseSize.X);
                                    }
                                }
                                // Right edge: with Width 640, Origin.X 32 and a target X of 700,
                                // the bound is 700 - 640 + 32 = 92. A Bounds.X below 92 is raised
                                // to 92, or stepped by BaseSize.X.
                                if ((this.Particles[view].Bounds.X < ((Math.Floor(((float)(target.X))) - this.Particles[view].Bounds.Width) + this.Particles[view].Origin.X))) {
                                    if ((this.Particles[view].BaseSize.X == -1f)) {
                                        this.Particles[view].Bounds.X = Convert.ToInt32(((Math.Floor(((float)(target.X))) - this.Particles[view].Bounds.Width) + this.Particles[view].Origin.X));
                                    } else {
                                        this.Particles[view].Bounds.X += Convert.ToInt32(this.Particles[view].BaseSize.X);
                                    }
                                }
                                if ((this.Particles[view].Bounds.Y > (Math.Floor(((float)(target.Y))) - this.Particles[view].Origin.Y))) {
                                    if ((this.Particles[view].BaseSize.Y == -1f)) {
                                        this.Particles[view].Bounds.Y = Convert.ToInt32(Math.Floor(((float)(target.Y))) - this.Particles[view].Origin.Y);
                                    } else {
                                        this.Particles[view].Bounds.Y -= Convert.ToInt32(this.Particles[view].BaseSize.Y);
                                    }
                                }
                                if ((this.Particles[view].Bounds.Y < ((Math.Floor(((float)(target.Y))) - this.Particles[view].Bounds.Height) + this.Particles[view].Origin.Y))) {
                                    if ((this.Particles[view].BaseSize.Y == -1f)) {
                                        this.Particles[view].Bounds.Y = Convert.ToInt32(((Math.Floor(((float)(target.Y))) - this.Particles[view].Bounds.Height) + this.Particles[view].Origin.Y));
                                    } else {
                                        this.Particles[view].Bounds.Y += Convert.ToInt32(this.Particles[view].BaseSize.Y);
                                    }
                                }
                            }
                        }
                        // Immediate mode draws each call at once, so layers, then objects through
                        // event 8, then decals appear in exactly that call order for each view.
                        this.SpriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
                        this.ScreenManager().GraphicsDevice.Viewport = this.Particles[this.Timer].Viewport;
                        for (var layer = 0; (layer < this.Sprites.Length); layer++) {
                            if (this.Sprites[layer] != null) {
                                this.Sprites[layer].Draw();
                            }
                        }
                        Tiles = (TileList.ToArray());
                        for (var index = 0; index < Tiles.Length; index++) {
                            GameState.DispatchEvent(Tiles[index], 8, -1, false);
                        }
                        for (var decal = 0; (decal < Decals.Count); decal++) {
                            this.Decals[decal].DrawSprite();
                        }
                        this.SpriteBatch.End();
                    }
                }
            } else {
                this.SpriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
                // A Timer of -1 tells the draw handlers that no view is active, and the viewport
                // is left as it is.
                this.Timer = -1;
                for (var layer = 0; (layer < this.Sprites.Length); layer++) {
                    if (this.Sprites[layer] != null) {
                        this.Sprites[layer].Draw();
                    }
                }
                Tiles = (TileList.ToArray());
                for (var index = 0; index < Tiles.Length; index++) {
                    GameState.DispatchEvent(Tiles[index], 8, -1, false);
                }
                for (var decal = 0; (decal < this.Decals.Count); decal++) {
                    this.Decals[decal].DrawSprite();
                }
                this.SpriteBatch.End();
            }
            // The fade is drawn only while the screen is still in its 0.2 s transition on or off.
            if (this.TransitionPosition() > 0f) {
                this.ScreenManager().FadeBackBufferToBlack(255 - this.Alpha());
            }
        }
    }
}
