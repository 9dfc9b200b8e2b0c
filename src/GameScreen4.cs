/*
 * Runs one scene of the game. LoadContent registers it as the current scene and sorts objects
 * handed over in GameState.pendingDestroy into TileList and typed lists. On first setup it also
 * fills the scene settings, view states and background sprites, and spawns two objects. Update
 * spends its first active frame on one-time event passes and then sets IsPaused to true. From then
 * on each frame dispatches a fixed order of event passes, moves every object, records last-frame
 * values, advances GameState.effects and serves scene-switch requests. Draw renders only after
 * that first frame, in one pass or once per view.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Scene index 4: LoadContent stores this instance in Screens.Scenes[4] and sets SceneIndex to 4 on
/// first setup.
/// </summary>
public sealed class GameScreen4 : Level
{
    /// <summary>
    /// Built from the GraphicsDevice that ScreenManager reports, once in LoadContent and again in
    /// Update after every F4 fullscreen toggle.
    /// </summary>
    private PrimitiveBatch primitiveBatch;

    public GameScreen4() : base() {
        // Both fades last 0.2 s. While one runs, TransitionPosition() is above zero and Draw
        // darkens the back buffer at the end of the frame.
        SetTransitionOnTime(TimeSpan.FromSeconds(0.2f));
        SetTransitionOffTime(TimeSpan.FromSeconds(0.2f));
    }

    public override void LoadContent()
    {
        base.LoadContent();
        primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
        // Both registries point at this instance before any objects are adopted, so Screens.Scenes
        // needs at least five slots.
        GameState.currentScene = this;
        Screens.Scenes[4] = this;

        // Each carried-over object goes into TileList, plus the one typed list its Category picks
        // from 0 to 51. For example, Category 6 adds it to TileList and Ladders. A Category
        // outside 0..51 puts it only in TileList. The "as" cast gives null when the object is not
        // of the listed type, and that null is what the typed list then receives.
        for (int i = 0; i < GameState.pendingDestroy.Count; i++)
        {
            TileList.Add(GameState.pendingDestroy[i]);
            switch (GameState.pendingDestroy[i].Category)
            {
                case 0:
                    Bullets.Add(GameState.pendingDestroy[i] as FrameOverlay);
                    break;
                case 1:
                    Enemies.Add(GameState.pendingDestroy[i] as MainMenuScreen);
                    break;
                case 2:
                    Pickups.Add(GameState.pendingDestroy[i] as PuzzleScreen);
                    break;
                case 3:
                    Doors.Add(GameState.pendingDestroy[i] as OptionsScreen);
                    break;
                case 4:
                    Switches.Add(GameState.pendingDestroy[i] as HighScoreScreen);
                    break;
                case 5:
                    Platforms.Add(GameState.pendingDestroy[i] as ScoreHistoryScreen);
                    break;
                case 6:
                    Ladders.Add(GameState.pendingDestroy[i] as Actor);
                    break;
                case 7:
                    Spawners.Add(GameState.pendingDestroy[i] as OptionsMenu);
                    break;
                case 8:
                    Triggers.Add(GameState.pendingDestroy[i] as RicochetSpawner);
                    break;
                case 9:
                    Projectiles.Add(GameState.pendingDestroy[i] as HomingChaser);
                    break;
                case 10:
                    Walls.Add(GameState.pendingDestroy[i] as FadingEffect);
                    break;
                case 11:
                    Sounds.Add(GameState.pendingDestroy[i] as Bouncer);
                    break;
                case 12:
                    Emitters.Add(GameState.pendingDestroy[i] as ValueReadout);
                    break;
                case 13:
                    Checkpoints.Add(GameState.pendingDestroy[i] as LinkedSlider);
                    break;
                case 14:
                    Hazards.Add(GameState.pendingDestroy[i] as ToggleButton);
                    break;
                case 15:
                    Signs.Add(GameState.pendingDestroy[i] as ProgressGate);
                    break;
                case 16:
                    Bonuses.Add(GameState.pendingDestroy[i] as CenteredSprite);
                    break;
                case 17:
                    Portals.Add(GameState.pendingDestroy[i] as PendingSlot);
                    break;
                case 18:
                    Cannons.Add(GameState.pendingDestroy[i] as MenuButton2);
                    break;
                case 19:
                    Bridges.Add(GameState.pendingDestroy[i] as PlayerUnit);
                    break;
                case 20:
                    Ropes.Add(GameState.pendingDestroy[i] as PulseUnit);
                    break;
                case 21:
                    Crates.Add(GameState.pendingDestroy[i] as CenteredButton);
                    break;
                case 22:
                    Springs.Add(GameState.pendingDestroy[i] as CenteredPanel);
                    break;
                case 23:
                    Turrets.Add(GameState.pendingDestroy[i] as SpikeUnit);
                    break;
                case 24:
                    Lights.Add(GameState.pendingDestroy[i] as TrapUnit);
                    break;
                case 25:
                    Cameras.Add(GameState.pendingDestroy[i] as TimedTrapUnit);
                    break;
                case 26:
                    Animations.Add(GameState.pendingDestroy[i] as ActionButton);
                    break;
                case 27:
                    Effects.Add(GameState.pendingDestroy[i] as StartButton);
                    break;
                case 28:
                    Props.Add(GameState.pendingDestroy[i] as ShieldUnit);
                    break;
                case 29:
                    Zones.Add(GameState.pendingDestroy[i] as ActorSprite);
                    break;
                case 30:
                    Barriers.Add(GameState.pendingDestroy[i] as ChainedUnit);
                    break;
                case 31:
                    Rails.Add(GameState.pendingDestroy[i] as SwitchUnit);
                    break;
                case 32:
                    Fans.Add(GameState.pendingDestroy[i] as HoldUnit);
                    break;
                case 33:
                    Mirrors.Add(GameState.pendingDestroy[i] as RelayUnit);
                    break;
                case 34:
                    Anchors.Add(GameState.pendingDestroy[i] as BurstUnit);
                    break;
                case 35:
                    Beacons.Add(GameState.pendingDestroy[i] as PanelControl);
                    break;
                case 36:
                    Shields.Add(GameState.pendingDestroy[i] as StatSliderTwo);
                    break;
                case 37:
                    Wires.Add(GameState.pendingDestroy[i] as StatSliderThree);
                    break;
                case 38:
                    Tokens.Add(GameState.pendingDestroy[i] as StatSliderFive);
                    break;
                case 39:
                    Gates.Add(GameState.pendingDestroy[i] as FirstOptionButton);
                    break;
                case 40:
                    Levers.Add(GameState.pendingDestroy[i] as SecondOptionButton);
                    break;
                case 41:
                    Pipes.Add(GameState.pendingDestroy[i] as StatSliderOne);
                    break;
                case 42:
                    Ramps.Add(GameState.pendingDestroy[i] as StatSliderFour);
                    break;
                case 43:
                    Stairs.Add(GameState.pendingDestroy[i] as StatSliderSix);
                    break;
                case 44:
                    Markers.Add(GameState.pendingDestroy[i] as LeadGuardUnit);
                    break;
                case 45:
                    Platformers.Add(GameState.pendingDestroy[i] as ConfirmButton);
                    break;
                case 46:
                    Buttons.Add(GameState.pendingDestroy[i] as MenuButton);
                    break;
                case 47:
                    Keys.Add(GameState.pendingDestroy[i] as GlowUnit);
                    break;
                case 48:
                    Vents.Add(GameState.pendingDestroy[i] as DriftingOrb);
                    break;
                case 49:
                    Chains.Add(GameState.pendingDestroy[i] as FadeOutSprite);
                    break;
                case 50:
                    Weights.Add(GameState.pendingDestroy[i] as ScrollingCredits);
                    break;
                case 51:
                    Nets.Add(GameState.pendingDestroy[i] as TimedPickup);
                    break;
            }
        }

        // Emptied after adoption so the same objects are not adopted a second time by a later
        // load.
        GameState.pendingDestroy.Clear();

        // When IsPaused is already true, this whole block is skipped. The earlier settings, views
        // and background sprites are kept, and the two objects below are not spawned again.
        if (!IsPaused)
        {
            // With ShowHud false, Draw takes the single-pass path. IsDirty true makes Draw clear
            // the screen first, and CameraPosition (0,0,0) gives a black clear colour, since Draw
            // divides each component by 255.
            SceneIndex = 4;
            Title = string.Empty;
            Width = 1024;
            Height = 768;
            IsComplete = false;
            ShowHud = false;
            IsDirty = true;
            CameraPosition = new Vector3(0f, 0f, 0f);
            FrameRate = 60;

            // All eight view states get identical values. Draw reads them only when ShowHud is
            // true, which this setup leaves false.
            Particles[0] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            Particles[1] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            Particles[2] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            Particles[3] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            Particles[4] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            Particles[5] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            Particles[6] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            Particles[7] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));

            // Every slot is filled because Update calls Update on each Sprites entry without a
            // null check. Draw skips null entries.
            Sprites[0] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            Sprites[1] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            Sprites[2] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            Sprites[3] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            Sprites[4] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            Sprites[5] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            Sprites[6] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            Sprites[7] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
            // Spawned objects join the scene through GameUtilities, before the frame timing below
            // is set.
            GameUtilities.SpawnObject(0f, 0f, 7, 100004);
            GameUtilities.SpawnObject(676f, 78f, 32, 100045);

            // With FrameRate at 60 this targets 1/60 s, about 16.7 ms per update, so FrameRate must be set
            // before this line.
            GameState.Window.TargetElapsedTime = TimeSpan.FromSeconds(1d / FrameRate);
        }

        // Runs on every load, whether or not setup ran. ResetElapsedTime makes the game loop
        // discard the time spent loading instead of treating it as one long frame.
        GameState.ApplyBackBufferSize();
        ScreenManager().Game.ResetElapsedTime();
    }

    public override void UnloadContent()
    {
        // Only content loaded through this screen's ContentManager is released. TileList, the
        // typed lists and GameState registrations are left as they are.
        Content.Unload();
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        // Everything after the base call, including scene-switch requests, is done only while
        // IsActive() is true.
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        if (IsActive())
        {
            // Fullscreen toggles during any active frame, whether or not the first-frame setup has
            // run yet.
            if (KeyboardPoller.F4KeyPressed)
            {
                GameState.Window.Graphics.ToggleFullScreen();
                primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
            }

            // First active frame only. The code sets IsLoaded, sends event 0 to every object and
            // marks it moving, runs the 7/2 pass if the global flag allows, then runs 7/4. Setting
            // IsPaused to true closes this branch. Nothing moves on this frame, and Draw stays
            // empty until it ends.
            if (!IsPaused)
            {
                IsLoaded = true;
                // Each pass takes a fresh copy of TileList, so an object added by one pass's
                // handlers still receives the later passes in the same frame.
                Tiles = TileList.ToArray();

                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 0, -1, false);
                    Tiles[i].IsMoving = true;
                }

                // GameState.isPaused is set true after the 7/2 pass and never reset in this file.
                // So 7/2 runs only if this scene starts while the global flag is still false.
                if (!GameState.isPaused)
                {
                    Tiles = TileList.ToArray();
                    for (int i = 0; i < Tiles.Length; i++)
                    {
                        GameState.DispatchEvent(Tiles[i], 7, 2, false);
                    }
                    GameState.isPaused = true;
                }

                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 7, 4, false);
                }

                IsPaused = true;
            }
            else
            {
                // Per-frame passes before movement run in the order 3/1, 2, 5, 9, 10, 6, 3/0.
                // Path, speed, thrust and friction values set by these handlers take effect in
                // this frame's movement step.
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 3, 1, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 2, -1, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 5, -1, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 9, -1, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 10, -1, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 6, -1, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 3, 0, false);
                }

                //Update positions.
                foreach (GameObject thing in TileList)
                {
                    // Path mode. The object steers its point (X+16, Y+16) toward
                    // MovePath.Children[PathIndex]. Each frame it steps PathOffset × node.Z / 100
                    // pixels along the angle to the node. That angle is in degrees, converted by
                    // π/180, and Y is subtracted because screen Y grows downward. Example:
                    // PathOffset 4 with node Z 50 gives a 2-pixel step, and angle 0 adds 2 to X.
                    if (thing.MovePath != null)
                    {
                        // No movement when PathOffset is 0 or less, or once PathIndex equals the
                        // node count, which marks the path as finished. Position is still synced
                        // below.
                        if (thing.PathOffset > 0d && thing.PathIndex != thing.MovePath.Children.Count)
                        {
                            thing.SetAngle(
                                (float)GameUtilities.AngleBetween(thing.X + 16f,
                                    thing.Y + 16f,
                                    thing.MovePath.Children[thing.PathIndex].X,
                                    thing.MovePath.Children[thing.PathIndex].Y)
                                );

                            thing.X += (float)(Math.Cos(0.017453292519943295 * thing.GetAngle()) * (thing.PathOffset * (thing.MovePath.Children[thing.PathIndex].Z / 100.0)));
                            thing.Y += (float)(-(Math.Sin(0.017453292519943295 * thing.GetAngle()) * (thing.PathOffset * (thing.MovePath.Children[thing.PathIndex].Z / 100.0))));

                            float distance = GameUtilities.DistanceBetween(thing.X + 16f,
                                    thing.Y + 16f,
                                    thing.MovePath.Children[thing.PathIndex].X,
                                    thing.MovePath.Children[thing.PathIndex].Y);

                            // The arrival threshold equals the step length. After moving, an
                            // object within one step of its node turns to the next node.
                            // Intermediate nodes are not snapped to.
                            if (distance <= thing.PathOffset * (thing.MovePath.Children[thing.PathIndex].Z / 100.0))
                            {
                                // At the last node the object is snapped so that (X+16, Y+16) sits
                                // on it: a node at (200,100) gives X 184, Y 84. PathIndex then
                                // reaches Count, so the condition above stops all further path
                                // movement.
                                if (thing.PathIndex == (thing.MovePath.Children.Count - 1))
                                {
                                    thing.X = thing.MovePath.Children[thing.PathIndex].X - 16;
                                    thing.Y = thing.MovePath.Children[thing.PathIndex].Y - 16;
                                    thing.PathIndex++;
                                }
                                else
                                    thing.PathIndex++;
                            }
                        }
                        thing.Position.X = thing.X;
                        thing.Position.Y = thing.Y;
                    }
                    else
                    {
                        // Free mode. ScrollY is thrust added along StartAngle every frame. ScrollX
                        // is friction that pulls each velocity axis toward zero by ScrollX × 3 per
                        // frame, without ever flipping its sign. Example: VectorX 5 with ScrollX
                        // 0.5 goes 3.5, 2, 0.5, then 0 instead of −1.
                        if (thing.ScrollY != 0f)
                        {
                            thing.SetVectorX(thing.GetVectorX() + ((float)(Math.Cos(0.017453292519943295 * thing.StartAngle) * thing.ScrollY)));
                            thing.SetVectorY(thing.GetVectorY() + ((float)(-(Math.Sin(0.017453292519943295 * thing.StartAngle) * thing.ScrollY))));
                        }

                        if (thing.GetVectorX() != 0f && thing.ScrollX != 0f)
                        {
                            if (thing.GetVectorX() > 0f)
                            {
                                thing.SetVectorX(thing.GetVectorX() - ((float)thing.ScrollX * 3f));
                                if (thing.GetVectorX() < 0f)
                                    thing.SetVectorX(0f);
                            }
                            else if (thing.GetVectorX() < 0f)
                            {
                                thing.SetVectorX(thing.GetVectorX() + ((float)thing.ScrollX * 3f));
                                if (thing.GetVectorX() > 0f)
                                    thing.SetVectorX(0f);
                            }
                        }
                        // The Y axis is slowed by the same ScrollX amount independently of X, so
                        // the two components can reach zero on different frames.
                        if (thing.GetVectorY() != 0f && thing.ScrollX != 0f)
                        {
                            if (thing.GetVectorY() > 0f)
                            {
                                thing.SetVectorY(thing.GetVectorY() - ((float)thing.ScrollX * 3f));
                                if (thing.GetVectorY() < 0f)
                                    thing.SetVectorY(0f);

                            }
                            else if (thing.GetVectorY() < 0f)
                            {
                                thing.SetVectorY(thing.GetVectorY() + ((float)thing.ScrollX * 3f));
                                if (thing.GetVectorY() > 0f)
                                    thing.SetVectorY(0f);
                            }
                        }

                        // Position moves by the velocity left after this frame's thrust and
                        // friction.
                        thing.X = (thing.X + thing.GetVectorX());
                        thing.Y = (thing.Y + thing.GetVectorY());

                        thing.Position.X = thing.X;
                        thing.Position.Y = thing.Y;
                    }
                }
                // Background sprites advance after all objects have moved.
                foreach (SpriteSpecWithSpeed sprite in Sprites)
                {
                    sprite.Update();
                }

                // Passes after movement run in the order 7/0, 7/1, 4, then 3/2. Handlers here see
                // this frame's new positions.
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 7, 0, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 7, 1, false);
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 4, -1, false);
                }
                // The copies go to the snapshot's objects, so a 3/2 handler may add to, remove
                // from or reorder TileList. After the pass, each object's current scale, frame,
                // position and heading are copied into MinSpeed through Range, so the next frame
                // can read them as last frame's values.
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 3, 2, false);
                    Tiles[i].MinSpeed = Tiles[i].ScaleX;
                    Tiles[i].MaxSpeed = Tiles[i].ScaleY;
                    Tiles[i].Acceleration = Tiles[i].GetFrameOrDefault();
                    Tiles[i].Deceleration = Tiles[i].Position.X;
                    Tiles[i].TurnRate = Tiles[i].Position.Y;
                    Tiles[i].Range = Tiles[i].GetHeading();
                    // Both per-object flags are cleared for every object in the snapshot, ready
                    // for the next frame.
                    Tiles[i].SetSnapshotTaken(false);
                    Tiles[i].SetBackup(false);
                }

                // Each track pops its front frame once Loops reaches Speed + Height; with Speed 5
                // and Height 3 that is the 8th frame. The pop is held back while the front frame
                // differs from TotalLoops and an object whose Id equals it is still in TileList.
                // Loops is not reset while held, so the pop happens on the first frame the hold
                // lifts.
                foreach (AnimationTrack entry in GameState.effects)
                {
                    // Loops counts frames since the last pop, and Frame is forced to 0 every
                    // frame. Elapsed wraps at Height: with Height 3 it reads 1, 2, 0, 1, 2, 0
                    // after successive frames. A Height of 0 or less leaves it at 0 every frame.
                    entry.Loops++;
                    entry.Frame = 0;
                    entry.Elapsed++;

                    if (entry.Loops >= entry.Speed + entry.Height && entry.Frames.Count > 0)
                    {
                        // After any pop here, TotalLoops equals the new front frame. So the next
                        // pop of that track is held only if Frames or TotalLoops changes in
                        // between.
                        if (!(entry.Frames[0] != entry.TotalLoops && ListExtensions.Any(TileList, x => x.Id == entry.Frames[0])))
                        {
                            entry.Frames.RemoveAt(0);

                            // Loops restarts only on a pop. A track with no frames keeps counting
                            // Loops without limit.
                            entry.Loops = 0;

                            if (entry.Frames.Count > 0)
                            {
                                entry.TotalLoops = entry.Frames[0];
                            }
                        }
                    }
                    if (entry.Elapsed >= entry.Height)
                    {
                        entry.Elapsed = 0;
                    }
                }
            }

            // Runs on every active frame, including the first-frame setup frame.
            GameState.CleanupSounds();

            // -1337 means no request. A non-negative index switches scenes, and any other negative
            // value is simply cleared. The request is handled last, after all passes of this frame
            // have finished.
            if (GameState.requestedSceneIndex != -1337)
            {
                if (GameState.requestedSceneIndex >= 0)
                {
                    GameState.SwitchScene(GameState.requestedSceneIndex);
                }
                GameState.requestedSceneIndex = -1337;
            }
        }
    }

    public override void HandleInput(InputState input)
    {
        // The message string comes from ResourceStrings and is passed as the exception's parameter
        // name.
        if (input == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
        }

        // Input is refreshed only here. Update reads KeyboardPoller.F4KeyPressed from whatever
        // state this method last polled.
        KeyboardPoller.PollKeys();
        MouseInput.Update();
        GamePadInput.LoadStates(input);
    }

    public override void Draw(GameTime gameTime)
    {
        // Until Update's first active frame sets IsPaused to true, Draw does nothing: no clear, no
        // title change and no fade.
        if (IsPaused)
        {
            GameState.Window.postProcess.BeginDraw();

            GameState.UpdateFps(gameTime);
            // MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
            GameState.Window.Window.Title = Title == string.Empty ? " " : Title;

            if (IsDirty)
            {
                // CameraPosition holds 0–255 colour channels: (255,128,0) becomes (1, 0.502, 0),
                // an orange clear.
                ScreenManager().GraphicsDevice.Clear(new Color(
                    CameraPosition.X / 255f, CameraPosition.Y / 255f, CameraPosition.Z / 255f
                ));
            }

            GameState.nextScene = this;

            // Sorted each frame by descending Priority, so higher Priority objects receive event 8
            // first and lower ones are drawn over them. OrderBy is stable, so equal priorities
            // keep their earlier order. TileList is replaced with a new list here.
            this.TileList = TileList.OrderBy(r => -r.Priority).ToList();
            if (ShowHud)
            {
                // Timer holds the current view index while that view is drawn, and -1 in the
                // single pass. That is the value event 8 handlers see while they run.
                for (int viewIndex = 0; viewIndex < Particles.Length; viewIndex++)
                {
                    Timer = viewIndex;
                    if (Particles[viewIndex].IsScalable)
                    {
                        // Layer is the Id of the object a view follows, and -1 means none. If no
                        // object has that Id, Bounds stays where it is.
                        if (Particles[viewIndex].Layer != -1)
                        {
                            GameObject obj = ListExtensions.Find(TileList, r => r.Id == Particles[viewIndex].Layer);
                            if (obj != null)
                            {
                                // Bounds is kept so the object's floored X stays at least Origin.X
                                // from either edge. Example: Bounds.X 0, Width 640, Origin.X 32
                                // and object X 700 meet the right-edge check below (0 < 92), so
                                // Bounds.X snaps to 92. When BaseSize.X is not −1, the view moves
                                // by BaseSize.X per frame instead of snapping. Nothing here limits
                                // Bounds to the scene's size.
                                if (Particles[viewIndex].Bounds.X > Math.Floor((double)obj.X) - Particles[viewIndex].Origin.X)
                                {
                                    if (Particles[viewIndex].BaseSize.X == -1f)
                                        Particles[viewIndex].Bounds.X = Convert.ToInt32(Math.Floor((double)obj.X) - Particles[viewIndex].Origin.X);
                                    else
                                        Particles[viewIndex].Bounds.X -= Convert.ToInt32(Particles[viewIndex].BaseSize.X);
                                }
                                if (Particles[viewIndex].Bounds.X < Math.Floor((double)obj.X) - Particles[viewIndex].Bounds.Width + Particles[viewIndex].Origin.X)
                                {
                                    if (Particles[viewIndex].BaseSize.X == -1f)
                                        Particles[viewIndex].Bounds.X = Convert.ToInt32(Math.Floor((double)obj.X) - Particles[viewIndex].Bounds.Width + Particles[viewIndex].Origin.X);
                                    else
                                        Particles[viewIndex].Bounds.X += Convert.ToInt32(Particles[viewIndex].BaseSize.X);
                                }
                                // The same follow rule on Y, using Height, Origin.Y and
                                // BaseSize.Y.
                                if (Particles[viewIndex].Bounds.Y > Math.Floor((double)obj.Y) - Particles[viewIndex].Origin.Y)
                                {
                                    if (Particles[viewIndex].BaseSize.Y == -1f)
                                        Particles[viewIndex].Bounds.Y = Convert.ToInt32(Math.Floor((double)obj.Y) - Particles[viewIndex].Origin.Y);
                                    else
                                        Particles[viewIndex].Bounds.Y -= Convert.ToInt32(Particles[viewIndex].BaseSize.Y);
                                }
                                if (Particles[viewIndex].Bounds.Y < Math.Floor((double)obj.Y) - Particles[viewIndex].Bounds.Height + Particles[viewIndex].Origin.Y)
                                {
                                    if (Particles[viewIndex].BaseSize.Y == -1f)
                                        Particles[viewIndex].Bounds.Y = Convert.ToInt32(Math.Floor((double)obj.Y) - Particles[viewIndex].Bounds.Height + Particles[viewIndex].Origin.Y);
                                    else
                                        Particles[viewIndex].Bounds.Y += Convert.ToInt32(Particles[viewIndex].BaseSize.Y);
                                }
                            }
                        }

                        // Each view opens its own immediate-mode batch and sets the device
                        // viewport from that view's state before drawing.
                        SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                        ScreenManager().GraphicsDevice.Viewport = Particles[Timer].Viewport;

                        // Draw order within a view is background sprites, then event 8 for each
                        // object in Priority order, then Decals on top.
                        for (int x = 0; x < Sprites.Length; x++)
                        {
                            if (Sprites[x] != null)
                                Sprites[x].Draw();
                        }
                        Tiles = TileList.ToArray();
                        for (int i = 0; i < Tiles.Length; i++)
                        {
                            GameState.DispatchEvent(Tiles[i], 8, -1, false);
                        }

                        for (int x = 0; x < Decals.Count; x++)
                        {
                            Decals[x].DrawSprite();
                        }
                        SpriteBatch.End();
                    }
                }
            }
            else
            {
                // Without views, the same draw order runs once into the device's current viewport.
                SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                Timer = -1;

                for (int x = 0; x < Sprites.Length; x++)
                {
                    if (Sprites[x] != null)
                        Sprites[x].Draw();
                }
                Tiles = TileList.ToArray();
                for (int i = 0; i < Tiles.Length; i++)
                {
                    GameState.DispatchEvent(Tiles[i], 8, -1, false);
                }

                for (int x = 0; x < Decals.Count; x++)
                {
                    Decals[x].DrawSprite();
                }
                SpriteBatch.End();
            }

            // Runs after all scene drawing, so the transition fade covers every view.
            if (TransitionPosition() > 0f)
                ScreenManager().FadeBackBufferToBlack(255 - Alpha());
        }
    }
}
