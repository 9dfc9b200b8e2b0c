/*
 * Runs the gameplay scene stored at Screens.Scenes[2]. LoadContent makes the scene current and
 * moves every object queued in GameState.pendingDestroy into TileList and into a typed list chosen
 * by its Category. On the first load only, it also sets scene defaults, eight viewports, eight
 * background sprites and twelve spawned objects. Update uses IsPaused as a first-frame flag: the
 * first active frame sends start events to all objects, and each later frame sends events in a
 * fixed order around a movement step, records per-object values, advances the shared
 * GameState.effects tracks and carries out any requested scene switch. Draw shows nothing until
 * that first frame has run, then sorts objects by Priority and draws once full screen or once per
 * enabled viewport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed class GameplayScreen2 : Level
{
   public GameplayScreen2()
   {
      // Both fades take about 0.2 seconds, and these durations drive the TransitionPosition check
      // that darkens the back buffer at the end of Draw.
      SetTransitionOnTime(TimeSpan.FromSeconds(0.20000000298023224));
      SetTransitionOffTime(TimeSpan.FromSeconds(0.20000000298023224));
   }
   public override void LoadContent()
   {
      base.LoadContent();
      this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);
      // Set before the spawns below, because objects such as PlayerUnit add themselves to
      // GameState.currentScene's lists in OnCreated; set any later, they would join whichever
      // scene was current before.
      GameState.currentScene = this;
      // LoadingScreen reads Screens.Scenes[0] to show the first scene; slot 2 matches the
      // SceneIndex written below and the index PlayerUnit passes to
      // MouseHelper.SetCurrentSceneIndex.
      Screens.Scenes[2] = this;
      // Each queued object goes into TileList, which all event dispatch and drawing iterate, and
      // also into the one typed list matching its Category; a Category outside 0 to 51 lands only
      // in TileList, and the as cast adds null to the typed list when the object is not of that
      // list's type.
      for (Int32 i = 0; i < GameState.pendingDestroy.Count; i++)
      {
         this.TileList.Add(GameState.pendingDestroy[i]);
         // Example: a PlayerUnit has Category 19, so case 19 puts it in Bridges as a PlayerUnit.
         switch (GameState.pendingDestroy[i].Category)
         {
            case 0:
               this.Bullets.Add(GameState.pendingDestroy[i] as FrameOverlay);
               break;
            case 1:
               this.Enemies.Add(GameState.pendingDestroy[i] as MainMenuScreen);
               break;
            case 2:
               this.Pickups.Add(GameState.pendingDestroy[i] as PuzzleScreen);
               break;
            case 3:
               this.Doors.Add(GameState.pendingDestroy[i] as OptionsScreen);
               break;
            case 4:
               this.Switches.Add(GameState.pendingDestroy[i] as HighScoreScreen);
               break;
            case 5:
               this.Platforms.Add(GameState.pendingDestroy[i] as ScoreHistoryScreen);
               break;
            case 6:
               this.Ladders.Add(GameState.pendingDestroy[i] as Actor);
               break;
            case 7:
               this.Spawners.Add(GameState.pendingDestroy[i] as OptionsMenu);
               break;
            case 8:
               this.Triggers.Add(GameState.pendingDestroy[i] as RicochetSpawner);
               break;
            case 9:
               this.Projectiles.Add(GameState.pendingDestroy[i] as HomingChaser);
               break;
            case 10:
               this.Walls.Add(GameState.pendingDestroy[i] as FadingEffect);
               break;
            case 11:
               this.Sounds.Add(GameState.pendingDestroy[i] as Bouncer);
               break;
            case 12:
               this.Emitters.Add(GameState.pendingDestroy[i] as ValueReadout);
               break;
            case 13:
               this.Checkpoints.Add(GameState.pendingDestroy[i] as LinkedSlider);
               break;
            case 14:
               this.Hazards.Add(GameState.pendingDestroy[i] as ToggleButton);
               break;
            case 15:
               this.Signs.Add(GameState.pendingDestroy[i] as ProgressGate);
               break;
            case 16:
               this.Bonuses.Add(GameState.pendingDestroy[i] as CenteredSprite);
               break;
            case 17:
               this.Portals.Add(GameState.pendingDestroy[i] as PendingSlot);
               break;
            case 18:
               this.Cannons.Add(GameState.pendingDestroy[i] as MenuButton2);
               break;
            case 19:
               this.Bridges.Add(GameState.pendingDestroy[i] as PlayerUnit);
               break;
            case 20:
               this.Ropes.Add(GameState.pendingDestroy[i] as PulseUnit);
               break;
            case 21:
               this.Crates.Add(GameState.pendingDestroy[i] as CenteredButton);
               break;
            case 22:
               this.Springs.Add(GameState.pendingDestroy[i] as CenteredPanel);
               break;
            case 23:
               this.Turrets.Add(GameState.pendingDestroy[i] as SpikeUnit);
               break;
            case 24:
               this.Lights.Add(GameState.pendingDestroy[i] as TrapUnit);
               break;
            case 25:
               this.Cameras.Add(GameState.pendingDestroy[i] as TimedTrapUnit);
               break;
            case 26:
               this.Animations.Add(GameState.pendingDestroy[i] as ActionButton);
               break;
            case 27:
               this.Effects.Add(GameState.pendingDestroy[i] as StartButton);
               break;
            case 28:
               this.Props.Add(GameState.pendingDestroy[i] as ShieldUnit);
               break;
            case 29:
               this.Zones.Add(GameState.pendingDestroy[i] as ActorSprite);
               break;
            case 30:
               this.Barriers.Add(GameState.pendingDestroy[i] as ChainedUnit);
               break;
            case 31:
               this.Rails.Add(GameState.pendingDestroy[i] as SwitchUnit);
               break;
            case 32:
               this.Fans.Add(GameState.pendingDestroy[i] as HoldUnit);
               break;
            case 33:
               this.Mirrors.Add(GameState.pendingDestroy[i] as RelayUnit);
               break;
            case 34:
               this.Anchors.Add(GameState.pendingDestroy[i] as BurstUnit);
               break;
            case 35:
               this.Beacons.Add(GameState.pendingDestroy[i] as PanelControl);
               break;
            case 36:
               this.Shields.Add(GameState.pendingDestroy[i] as StatSliderTwo);
               break;
            case 37:
               this.Wires.Add(GameState.pendingDestroy[i] as StatSliderThree);
               break;
            case 38:
               this.Tokens.Add(GameState.pendingDestroy[i] as StatSliderFive);
               break;
            case 39:
               this.Gates.Add(GameState.pendingDestroy[i] as FirstOptionButton);
               break;
            case 40:
               this.Levers.Add(GameState.pendingDestroy[i] as SecondOptionButton);
               break;
            case 41:
               this.Pipes.Add(GameState.pendingDestroy[i] as StatSliderOne);
               break;
            case 42:
               this.Ramps.Add(GameState.pendingDestroy[i] as StatSliderFour);
               break;
            case 43:
               this.Stairs.Add(GameState.pendingDestroy[i] as StatSliderSix);
               break;
            case 44:
               this.Markers.Add(GameState.pendingDestroy[i] as LeadGuardUnit);
               break;
            case 45:
               this.Platformers.Add(GameState.pendingDestroy[i] as ConfirmButton);
               break;
            case 46:
               this.Buttons.Add(GameState.pendingDestroy[i] as MenuButton);
               break;
            case 47:
               this.Keys.Add(GameState.pendingDestroy[i] as GlowUnit);
               break;
            case 48:
               this.Vents.Add(GameState.pendingDestroy[i] as DriftingOrb);
               break;
            case 49:
               this.Chains.Add(GameState.pendingDestroy[i] as FadeOutSprite);
               break;
            case 50:
               this.Weights.Add(GameState.pendingDestroy[i] as ScrollingCredits);
               break;
            case 51:
               this.Nets.Add(GameState.pendingDestroy[i] as TimedPickup);
               break;
         }
      }
      // Emptied afterwards so that a later LoadContent does not add the same objects a second
      // time.
      GameState.pendingDestroy.Clear();
      // IsPaused stays false until the first active Update. A LoadContent that runs again after
      // that keeps the current state and skips all setup and spawning below; only the back buffer
      // and the elapsed time are reset.
      if (!this.IsPaused) 
      {
         this.SceneIndex = 2;
         this.Title = string.Empty;
         this.Width = 1024;
         this.Height = 768;
         this.IsComplete = false;
         // With ShowHud false, Draw takes its single full-screen path, so the Particles viewports
         // set below are not used unless ShowHud is turned on.
         this.ShowHud = false;
         // IsDirty true makes Draw clear the screen on every frame.
         this.IsDirty = true;
         // Draw reads CameraPosition as a clear colour with 0 to 255 per channel, so all zeros
         // clears to black.
         this.CameraPosition = new Vector3(0f, 0f, 0f);
         this.FrameRate = 60;
         {
            // Eight identical 640 by 480 viewport entries at the origin; Draw walks all eight when
            // ShowHud is on, and each entry whose Layer is not -1 follows a tracked object.
            this.Particles[0] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            this.Particles[1] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            this.Particles[2] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            this.Particles[3] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            this.Particles[4] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            this.Particles[5] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            this.Particles[6] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
            this.Particles[7] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(-1f, -1f));
         }
         // Eight identical background sprite entries. Update calls Update on each one every frame
         // after movement, and Draw draws the non-null ones before the objects and decals.
         this.Sprites[0] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
         this.Sprites[1] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
         this.Sprites[2] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
         this.Sprites[3] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
         this.Sprites[4] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
         this.Sprites[5] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
         this.Sprites[6] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
         this.Sprites[7] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));

         // Spawns the twelve starting objects at fixed pixel coordinates; they reach this scene's
         // lists because currentScene already points here.
         GameUtilities.SpawnObject(0f, 0f, 2, 100002);
         GameUtilities.SpawnObject(240f, 208f, 9, 100034);
         GameUtilities.SpawnObject(676f, 78f, 30, 100039);
         GameUtilities.SpawnObject(676f, 158f, 31, 100040);
         GameUtilities.SpawnObject(256f, 400f, 36, 100062);
         GameUtilities.SpawnObject(352f, 400f, 37, 100063);
         GameUtilities.SpawnObject(448f, 400f, 38, 100064);
         GameUtilities.SpawnObject(256f, 512f, 39, 100065);
         GameUtilities.SpawnObject(352f, 512f, 40, 100066);
         GameUtilities.SpawnObject(448f, 512f, 41, 100067);
         GameUtilities.SpawnObject(464f, 288f, 42, 100068);
         GameUtilities.SpawnObject(640f, 288f, 43, 100069);

         // The Double cast avoids integer division. In integers 1 / 60 is 0, while here it gives
         // about 0.0167 seconds, so the game ticks 60 times per second.
         GameState.Window.TargetElapsedTime = TimeSpan.FromSeconds((1 / (Double)this.FrameRate));
      }
      // Runs on every load, including reloads that skip the setup above; ResetElapsedTime keeps
      // the time spent loading from counting as one long frame.
      GameState.ApplyBackBufferSize();
      ((GameComponent)this.ScreenManager()).Game.ResetElapsedTime();
   }
   public override void UnloadContent()
   {
      this.Content.Unload();
   }

   /// Updates the state of the game. This method checks the GameScreen.IsActive
   /// property, so the game will stop updating when the pause menu is active,
   /// or if you tab away to a different application.
   public override void Update(GameTime gameTime, Boolean otherScreenHasFocus, Boolean coveredByOtherScreen)
   {
      base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
      // Scene switch requests are also acted on only inside this check, so a request made while
      // the screen is inactive waits until it is active again.
      if (this.IsActive())
      {
         // F4 toggles full screen and then builds a new PrimitiveBatch on the current
         // GraphicsDevice, replacing the one made in LoadContent.
         if (KeyboardPoller.F4KeyPressed)
         {
            GameState.Window.Graphics.ToggleFullScreen();
            this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);
         }
         // First active frame only: runs the start sequence once and sets IsPaused, so later
         // frames take the else branch.
         if (!this.IsPaused)
         {
            // From here on, objects created through OnCreated, such as PlayerUnit, start
            // themselves at once, because the start dispatch below has already run for the
            // existing ones.
            this.IsLoaded = true;
            // Each pass dispatches over a fresh array copy of TileList, so handlers may add or
            // remove objects without breaking the loop; objects added during a pass are reached
            // only by the next pass.
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               // Sends the start event (0, -1) and marks the object moving, the same pair
               // PlayerUnit.OnCreated runs for objects created after IsLoaded is set.
               GameState.DispatchEvent(this.Tiles[i], 0, -1, false);
               this.Tiles[i].IsMoving = true;
            }
            // GameState.isPaused is shared by all scenes. The (7, 2) dispatch therefore runs on
            // the first frame of only one scene until something resets the flag, while the (7, 4)
            // dispatch below runs on each scene's first frame.
            if (!GameState.isPaused)
            {
               this.Tiles = this.TileList.ToArray();
               for (Int32 i = 0; i < this.Tiles.Length; i++)
               {
                  GameState.DispatchEvent(this.Tiles[i], 7, 2, false);
               }
               GameState.isPaused = true;
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 7, 4, false);
            }
            this.IsPaused = true;
         }
         else
         {
            // Each later frame runs these passes in this order: (3, 1), (2, -1), (5, -1), (9, -1),
            // (10, -1), (6, -1), (3, 0), then movement and sprite updates, then (7, 0), (7, 1),
            // (4, -1) and (3, 2) with the end-of-frame record. Moving a pass across the movement
            // step changes whether its handlers see positions from before or after this frame's
            // move.
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 3, 1, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 2, -1, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 5, -1, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 9, -1, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 10, -1, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 6, -1, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 3, 0, false);
            }
            // Movement iterates TileList directly rather than a copy, so nothing in this loop may
            // add to or remove from TileList without the enumeration throwing.
            foreach (GameObject obj in this.TileList)
            {
               // Objects with a MovePath follow its nodes; all others move by their own velocity
               // vector.
               if (obj.MovePath != null)
               {
                  // A path is followed only while PathOffset is positive and PathIndex has not run
                  // past the last node; a PathIndex equal to the node count means the path is
                  // finished.
                  if (obj.PathOffset > 0.0 && obj.PathIndex != obj.MovePath.Children.Count)
                  {
                     // The heading runs from the object's centre, 16 pixels right of and below X
                     // and Y, towards the current node, and is in degrees; the 0.01745 factor
                     // converts it to radians for Cos and Sin.
                     obj.SetAngle((Single)GameUtilities.AngleBetween(obj.X + 16f, obj.Y + 16f, obj.MovePath.Children[obj.PathIndex].X, obj.MovePath.Children[obj.PathIndex].Y));
                     // The step length is PathOffset scaled by the node's Z as a percentage:
                     // PathOffset 4 with Z 50 moves 2 pixels this frame. Y is negated because
                     // screen Y grows downward, so a 90 degree heading moves up.
                     obj.X = obj.X + (Single)(Math.Cos(0.017453292519943295 * obj.GetAngle()) * (obj.PathOffset * (obj.MovePath.Children[obj.PathIndex].Z / 100.0)));
                     obj.Y = obj.Y + (Single)(-(Math.Sin(0.017453292519943295 * obj.GetAngle()) * (obj.PathOffset * (obj.MovePath.Children[obj.PathIndex].Z / 100.0))));
                     Single distance = GameUtilities.DistanceBetween(obj.X + 16f, obj.Y + 16f, obj.MovePath.Children[obj.PathIndex].X, obj.MovePath.Children[obj.PathIndex].Y);
                     // A node counts as reached once the centre is within one step of it. A node
                     // with Z of 0 gives a zero step, so the object stays put unless it sits
                     // exactly on the node.
                     if (distance <= obj.PathOffset * (obj.MovePath.Children[obj.PathIndex].Z / 100.0)) 
                     {
                        // At the last node the centre is snapped onto it and PathIndex moves past
                        // the end, which ends the path through the check above; with 3 nodes,
                        // PathIndex 2 becomes 3. Earlier nodes are passed without snapping, so any
                        // overshoot carries into the next leg.
                        if (obj.PathIndex == obj.MovePath.Children.Count - 1)
                        {
                           obj.X = obj.MovePath.Children[obj.PathIndex].X - 16;
                           obj.Y = obj.MovePath.Children[obj.PathIndex].Y - 16;
                           obj.PathIndex++;
                        }
                        else
                        {
                           obj.PathIndex++;
                        }
                     }
                  }
                  // Position mirrors X and Y after both kinds of movement, and the end-of-frame
                  // record reads Position.
                  obj.Position.X = obj.X;
                  obj.Position.Y = obj.Y;
               }
               else
               {
                  // ScrollY acts as thrust: each frame it adds a push of that size along
                  // StartAngle, in degrees with Y negated, to the velocity.
                  if (obj.ScrollY != 0f)
                  {
                     obj.SetVectorX(obj.GetVectorX() + (Single)(Math.Cos(0.017453292519943295 * obj.StartAngle) * obj.ScrollY));
                     obj.SetVectorY(obj.GetVectorY() + (Single)(-(Math.Sin(0.017453292519943295 * obj.StartAngle) * obj.ScrollY)));
                  }
                  // ScrollX acts as friction. Each axis moves toward zero by ScrollX times 3 per
                  // frame and is clamped at zero, so it never changes sign. Example: VectorX 5
                  // with ScrollX 0.5 goes 3.5, 2, 0.5, then 0. Each axis slows separately, so a
                  // diagonal motion may stop on one axis first.
                  if (obj.GetVectorX() != 0f && obj.ScrollX != 0f)
                  {
                     if (obj.GetVectorX() > 0f)
                     {
                        obj.SetVectorX(obj.GetVectorX() - (Single)obj.ScrollX * 3f);
                        if (obj.GetVectorX() < 0f)
                        {
                           obj.SetVectorX(0f);
                        }
                     }
                     else if (obj.GetVectorX() < 0f)
                     {
                        obj.SetVectorX(obj.GetVectorX() + (Single)obj.ScrollX * 3f);
                        if (obj.GetVectorX() > 0f)
                        {
                           obj.SetVectorX(0f);
                        }
                     }
                  }
                  if (obj.GetVectorY() != 0f && obj.ScrollX != 0f)
                  {
                     if (obj.GetVectorY() > 0f)
                     {
                        obj.SetVectorY(obj.GetVectorY() - (Single)obj.ScrollX * 3f);
                        if (obj.GetVectorY() < 0f)
                        {
                           obj.SetVectorY(0f);
                        }
                     }
                     else if (obj.GetVectorY() < 0f)
                     {
                        obj.SetVectorY(obj.GetVectorY() + (Single)obj.ScrollX * 3f);
                        if (obj.GetVectorY() > 0f)
                        {
                           obj.SetVectorY(0f);
                        }
                     }
                  }
                  // Velocity is applied after thrust and friction, so this frame's push and
                  // slowdown already affect this frame's move.
                  obj.X = obj.X + obj.GetVectorX();
                  obj.Y = obj.Y + obj.GetVectorY();
                  obj.Position.X = obj.X;
                  obj.Position.Y = obj.Y;
               }
            }
            // Sprites update after movement and before the post-movement passes.
            foreach (SpriteSpecWithSpeed sprite in this.Sprites)
            {
               sprite.Update();
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 7, 0, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 7, 1, false);
            }
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 4, -1, false);
            }
            // After the final (3, 2) pass each object keeps this frame's ScaleX, ScaleY, frame,
            // position and heading in the fields below, and its snapshot and backup flags are
            // cleared for the next frame. PlayerUnit.OnCreated seeds Deceleration and TurnRate
            // from its start position in the same way.
            this.Tiles = this.TileList.ToArray();
            for (Int32 i = 0; i < this.Tiles.Length; i++)
            {
               GameState.DispatchEvent(this.Tiles[i], 3, 2, false);
               this.Tiles[i].MinSpeed = this.Tiles[i].ScaleX;
               this.Tiles[i].MaxSpeed = this.Tiles[i].ScaleY;
               this.Tiles[i].Acceleration = this.Tiles[i].GetFrameOrDefault();
               this.Tiles[i].Deceleration = this.Tiles[i].Position.X;
               this.Tiles[i].TurnRate = this.Tiles[i].Position.Y;
               this.Tiles[i].Range = this.Tiles[i].GetHeading();
               this.Tiles[i].SetSnapshotTaken(false);
               this.Tiles[i].SetBackup(false);
            }
            // Each shared GameState.effects track advances once per frame: Loops and Elapsed count
            // up and Frame is reset to 0.
            using (List<AnimationTrack>.Enumerator enumerator = GameState.effects.GetEnumerator())
            {
               while (enumerator.MoveNext())
               {
                  AnimationTrack track = enumerator.Current;
                  track.Loops++;
                  track.Frame = 0;
                  track.Elapsed = track.Elapsed + 1;
                  // Once Loops reaches Speed plus Height, the head of Frames is dropped if it
                  // equals TotalLoops or if no object in TileList has that Id; Loops then restarts
                  // and TotalLoops takes the new head. Example: Speed 10 and Height 5 make the
                  // head eligible from the 15th frame. If an object with that Id still exists and
                  // the head differs from TotalLoops, the head stays and the check repeats every
                  // frame.
                  if (track.Loops >= track.Speed + track.Height && track.Frames.Count > 0)
                  {
                     if (track.Frames[0] == track.TotalLoops || !ListExtensions.Any(this.TileList, (GameObject t) => t.Id == track.Frames[0]))
                     {
                        track.Frames.RemoveAt(0);
                        track.Loops = 0;
                        if (track.Frames.Count > 0)
                        {
                           track.TotalLoops = track.Frames[0];
                        }
                     }
                  }
                  // Elapsed wraps at Height: with Height 5 it runs 1, 2, 3, 4 and then returns to
                  // 0.
                  if (track.Elapsed >= track.Height)
                  {
                     track.Elapsed = 0;
                  }
               }
            }
         }
         // Runs on each active frame, including the first.
         GameState.CleanupSounds();
         // -1337 marks that no request is pending. A request is carried out after this frame's
         // updates, and any other negative value is cleared without switching.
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
      // A null input throws; otherwise keyboard, mouse and gamepad state are refreshed on every
      // call, with no IsActive check.
      if (input == null)
      {
         throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
      }
      KeyboardPoller.PollKeys();
      MouseInput.Update();
      GamePadInput.LoadStates(input);
   }

   /// Draws the gameplay screen.
   public override void Draw(GameTime gameTime)
   {
      // IsPaused is set by the first active Update, so Draw shows nothing before that frame has
      // run.
      if (this.IsPaused)
      {
         GameState.Window.postProcess.BeginDraw();
         GameState.UpdateFps(gameTime);
         // MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
         GameState.Window.Window.Title = this.Title == string.Empty ? " " : this.Title;
         if (this.IsDirty)
         {
            // Example: a CameraPosition of (255, 128, 0) clears to about (1, 0.5, 0).
            this.ScreenManager().GraphicsDevice.Clear(new Color(this.CameraPosition.X / 255f, this.CameraPosition.Y / 255f, this.CameraPosition.Z / 255f));
         }
         GameState.nextScene = this;
         // Objects are re-sorted every frame by descending Priority, and OrderBy is stable, so
         // equal priorities keep their previous order. Higher-priority objects therefore get event
         // 8 first, and the Find below picks the highest-priority object of a category. TileList
         // is replaced by a new list here.
         this.TileList = (from t in this.TileList
                     orderby -t.Priority
                     select t).ToList();
         if (this.ShowHud)
         {
            for (Int32 i = 0; i < this.Particles.Length; i++)
            {
               // Timer holds the current viewport index because the Find lambda reads this.Timer
               // rather than i; the single-view path sets it to -1.
               this.Timer = i;
               // Only entries with IsScalable set are drawn, and an entry whose Layer is not -1
               // follows the first object of that Category.
               if (this.Particles[i].IsScalable)
               {
                  if (this.Particles[i].Layer != -1)
                  {
                     GameObject first = ListExtensions.Find(this.TileList, (GameObject t) => t.Category == this.Particles[this.Timer].Layer);
                     if (first != null)
                     {
                        // Bounds acts as the view rectangle and Origin as the margin kept between
                        // the followed object and each edge. If the object is closer than Origin.X
                        // to the left edge, the view moves left: a BaseSize.X of -1 snaps it so
                        // the object sits exactly Origin.X inside, and any other value moves it by
                        // BaseSize.X per frame. Example: Bounds.X 300, Origin.X 64 and object X
                        // 330 give 266, so Bounds.X snaps to 266.
                        if ((Double)this.Particles[i].Bounds.X > Math.Floor((Double)first.X) - (Double)this.Particles[i].Origin.X)
                        {
                           if (this.Particles[i].BaseSize.X == -1f)
                           {
                              this.Particles[i].Bounds.X = Convert.ToInt32(Math.Floor((Double)first.X) - (Double)this.Particles[i].Origin.X);
                           }
                           else
                           {
                              this.Particles[i].Bounds.X = this.Particles[i].Bounds.X - Convert.ToInt32(this.Particles[i].BaseSize.X);
                           }
                        }
                        // The right-edge check mirrors the left one. With Width 640, Origin.X 32
                        // and object X 700, Bounds.X 0 is below 700 - 640 + 32 = 92, so it snaps
                        // to 92 or steps right by BaseSize.X. Nothing here clamps the view to the
                        // scene's Width and Height.
                        if ((Double)this.Particles[i].Bounds.X < Math.Floor((Double)first.X) - (Double)this.Particles[i].Bounds.Width + (Double)this.Particles[i].Origin.X)
                        {
                           if (this.Particles[i].BaseSize.X == -1f)
                           {
                              this.Particles[i].Bounds.X = Convert.ToInt32(Math.Floor((Double)first.X) - (Double)this.Particles[i].Bounds.Width + (Double)this.Particles[i].Origin.X);
                           }
                           else
                           {
                              this.Particles[i].Bounds.X = this.Particles[i].Bounds.X + Convert.ToInt32(this.Particles[i].BaseSize.X);
                           }
                        }
                        // The same rules apply vertically, using Origin.Y, Bounds.Height and
                        // BaseSize.Y.
                        if ((Double)this.Particles[i].Bounds.Y > Math.Floor((Double)first.Y) - (Double)this.Particles[i].Origin.Y)
                        {
                           if (this.Particles[i].BaseSize.Y == -1f)
                           {
                              this.Particles[i].Bounds.Y = Convert.ToInt32(Math.Floor((Double)first.Y) - (Double)this.Particles[i].Origin.Y);
                           }
                           else
                           {
                              this.Particles[i].Bounds.Y = this.Particles[i].Bounds.Y - Convert.ToInt32(this.Particles[i].BaseSize.Y);
                           }
                        }
                        if ((Double)this.Particles[i].Bounds.Y < Math.Floor((Double)first.Y) - (Double)this.Particles[i].Bounds.Height + (Double)this.Particles[i].Origin.Y)
                        {
                           if (this.Particles[i].BaseSize.Y == -1f)
                           {
                              this.Particles[i].Bounds.Y = Convert.ToInt32(Math.Floor((Double)first.Y) - (Double)this.Particles[i].Bounds.Height + (Double)this.Particles[i].Origin.Y);
                           }
                           else
                           {
                              this.Particles[i].Bounds.Y = this.Particles[i].Bounds.Y + Convert.ToInt32(this.Particles[i].BaseSize.Y);
                           }
                        }
                     }
                  }
                  // Each enabled viewport gets its own Begin and End and redraws sprites, objects
                  // and decals, so drawing work grows with the number of enabled entries.
                  this.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                  this.ScreenManager().GraphicsDevice.Viewport = this.Particles[this.Timer].Viewport;
                  for (Int32 j = 0; j < this.Sprites.Length; j++)
                  {
                     if (this.Sprites[j] != null)
                     {
                        this.Sprites[j].Draw();
                     }
                  }

                  this.Tiles = this.TileList.ToArray();
                  for (Int32 k = 0; k < this.Tiles.Length; k++)
                  {
                     GameState.DispatchEvent(this.Tiles[k], 8, -1, false);
                  }

                  // Decals come after the event 8 dispatch in the same Immediate batch, so they
                  // are drawn over anything those handlers draw into it.
                  for (Int32 l = 0; l < this.Decals.Count; l++)
                  {
                     this.Decals[l].DrawSprite();
                  }
                  this.SpriteBatch.End();
               }
            }
         }
         else
         {
             // This single full-screen path is used while ShowHud is false, as LoadContent sets
             // it. It draws sprites, then objects through event 8, then decals.
             this.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
             this.Timer = -1;
             for (Int32 i = 0; i < this.Sprites.Length; i++)
             {
                 if (this.Sprites[i] != null)
                 {
                     this.Sprites[i].Draw();
                 }
             }
             this.Tiles = this.TileList.ToArray();
             for (Int32 j = 0; j < this.Tiles.Length; j++)
             {
                 GameState.DispatchEvent(this.Tiles[j], 8, -1, false);
             }
             for (Int32 k = 0; k < this.Decals.Count; k++)
             {
                 this.Decals[k].DrawSprite();
             }
             this.SpriteBatch.End();
         }
         // While a transition is in progress, the back buffer is darkened using 255 minus the
         // screen's Alpha.
         if (this.TransitionPosition() > 0f)
         {
            this.ScreenManager().FadeBackBufferToBlack(255 - this.Alpha());
         }
      }
   }
   #region Private data

   /// <summary>
   /// Created in LoadContent and recreated after each F4 full-screen toggle in Update.
   /// </summary>
   PrimitiveBatch primitiveBatch;
   #endregion
}
