/// <summary>
/// A playable scene that takes in the objects queued in GameState.pendingDestroy, runs them through
/// a fixed order of events each frame, moves them and draws them. LoadContent files each queued
/// object in TileList and in one typed list chosen by its Category. On its first load it also sets
/// fixed scene values, eight ViewportState and eight SpriteSpecWithSpeed entries, and spawns seven
/// objects. IsPaused starts false. The first active Update sends startup events and sets it true,
/// and from then on Update takes the per-frame path and Draw renders anything. Every event pass
/// goes to a fresh TileList.ToArray() snapshot, while HandleInput polls the keyboard, mouse and
/// gamepad each frame.
/// </summary>
public sealed class PlayScreen : Level 
{
  //////////////////////////////////////////////////////////////
  // Private variables:
  //////////////////////////////////////////////////////////////
  private PrimitiveBatch primitiveBatch;

  //////////////////////////////////////////////////////////////
  // Constructor and Destructors:
  //////////////////////////////////////////////////////////////
	
	public PlayScreen() {
	  // 0.20000000298023224 is the float 0.2f widened to double, so both transitions last about
	  // 0.2 s.
	  this.SetTransitionOnTime(System.TimeSpan.FromSeconds(0.20000000298023224));
	  this.SetTransitionOffTime(System.TimeSpan.FromSeconds(0.20000000298023224));
	}

  //////////////////////////////////////////////////////////////
  // Overriden public methods:
  //////////////////////////////////////////////////////////////
  public override void LoadContent()
  {
    base.LoadContent();

    // This batch is built again on the current GraphicsDevice whenever F4 toggles fullscreen in
    // Update.
    this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);

    // Register this instance both as the current scene and in slot 6 of Screens.Scenes, matching
    // the SceneIndex set below.
    GameState.currentScene = this;
    Screens.Scenes[6] = this;

    // Every queued object goes into TileList whatever its Category, and also into the typed list
    // for categories 0 to 51; any other Category lands only in TileList. Each list gets an `as`
    // cast, so an object's runtime type must match its Category's list, or that list receives
    // null.
    for (System.Int32 index = 0; index < GameState.pendingDestroy.Count; index = (index + 1)) {
      this.TileList.Add(GameState.pendingDestroy[index]);
      switch (GameState.pendingDestroy[index].Category) {
      case 0:
        this.Bullets.Add(GameState.pendingDestroy[index] as FrameOverlay);
        break;
      case 1:
        this.Enemies.Add(GameState.pendingDestroy[index] as MainMenuScreen);
        break;
      case 2:
        this.Pickups.Add(GameState.pendingDestroy[index] as PuzzleScreen);
        break;
      case 3:
        this.Doors.Add(GameState.pendingDestroy[index] as OptionsScreen);
        break;
      case 4:
        this.Switches.Add(GameState.pendingDestroy[index] as HighScoreScreen);
        break;
      case 5:
        this.Platforms.Add(GameState.pendingDestroy[index] as ScoreHistoryScreen);
        break;
      case 6:
        this.Ladders.Add(GameState.pendingDestroy[index] as Actor);
        break;
      case 7:
        this.Spawners.Add(GameState.pendingDestroy[index] as OptionsMenu);
        break;
      case 8:
        this.Triggers.Add(GameState.pendingDestroy[index] as RicochetSpawner);
        break;
      case 9:
        this.Projectiles.Add(GameState.pendingDestroy[index] as HomingChaser);
        break;
      case 10:
        this.Walls.Add(GameState.pendingDestroy[index] as FadingEffect);
        break;
      case 11:
        this.Sounds.Add(GameState.pendingDestroy[index] as Bouncer);
        break;
      case 12:
        this.Emitters.Add(GameState.pendingDestroy[index] as ValueReadout);
        break;
      case 13:
        this.Checkpoints.Add(GameState.pendingDestroy[index] as LinkedSlider);
        break;
      case 14:
        this.Hazards.Add(GameState.pendingDestroy[index] as ToggleButton);
        break;
      case 15:
        this.Signs.Add(GameState.pendingDestroy[index] as ProgressGate);
        break;
      case 16:
        this.Bonuses.Add(GameState.pendingDestroy[index] as CenteredSprite);
        break;
      case 17:
        this.Portals.Add(GameState.pendingDestroy[index] as PendingSlot);
        break;
      case 18:
        this.Cannons.Add(GameState.pendingDestroy[index] as MenuButton2);
        break;
      case 19:
        this.Bridges.Add(GameState.pendingDestroy[index] as PlayerUnit);
        break;
      case 20:
        this.Ropes.Add(GameState.pendingDestroy[index] as PulseUnit);
        break;
      case 21:
        this.Crates.Add(GameState.pendingDestroy[index] as CenteredButton);
        break;
      case 22:
        this.Springs.Add(GameState.pendingDestroy[index] as CenteredPanel);
        break;
      case 23:
        this.Turrets.Add(GameState.pendingDestroy[index] as SpikeUnit);
        break;
      case 24:
        this.Lights.Add(GameState.pendingDestroy[index] as TrapUnit);
        break;
      case 25:
        this.Cameras.Add(GameState.pendingDestroy[index] as TimedTrapUnit);
        break;
      case 26:
        this.Animations.Add(GameState.pendingDestroy[index] as ActionButton);
        break;
      case 27:
        this.Effects.Add(GameState.pendingDestroy[index] as StartButton);
        break;
      case 28:
        this.Props.Add(GameState.pendingDestroy[index] as ShieldUnit);
        break;
      case 29:
        this.Zones.Add(GameState.pendingDestroy[index] as ActorSprite);
        break;
      case 30:
        this.Barriers.Add(GameState.pendingDestroy[index] as ChainedUnit);
        break;
      case 31:
        this.Rails.Add(GameState.pendingDestroy[index] as SwitchUnit);
        break;
      case 32:
        this.Fans.Add(GameState.pendingDestroy[index] as HoldUnit);
        break;
      case 33:
        this.Mirrors.Add(GameState.pendingDestroy[index] as RelayUnit);
        break;
      case 34:
        this.Anchors.Add(GameState.pendingDestroy[index] as BurstUnit);
        break;
      case 35:
        this.Beacons.Add(GameState.pendingDestroy[index] as PanelControl);
        break;
      case 36:
        this.Shields.Add(GameState.pendingDestroy[index] as StatSliderTwo);
        break;
      case 37:
        this.Wires.Add(GameState.pendingDestroy[index] as StatSliderThree);
        break;
      case 38:
        this.Tokens.Add(GameState.pendingDestroy[index] as StatSliderFive);
        break;
      case 39:
        this.Gates.Add(GameState.pendingDestroy[index] as FirstOptionButton);
        break;
      case 40:
        this.Levers.Add(GameState.pendingDestroy[index] as SecondOptionButton);
        break;
      case 41:
        this.Pipes.Add(GameState.pendingDestroy[index] as StatSliderOne);
        break;
      case 42:
        this.Ramps.Add(GameState.pendingDestroy[index] as StatSliderFour);
        break;
      case 43:
        this.Stairs.Add(GameState.pendingDestroy[index] as StatSliderSix);
        break;
      case 44:
        this.Markers.Add(GameState.pendingDestroy[index] as LeadGuardUnit);
        break;
      case 45:
        this.Platformers.Add(GameState.pendingDestroy[index] as ConfirmButton);
        break;
      case 46:
        this.Buttons.Add(GameState.pendingDestroy[index] as MenuButton);
        break;
      case 47:
        this.Keys.Add(GameState.pendingDestroy[index] as GlowUnit);
        break;
      case 48:
        this.Vents.Add(GameState.pendingDestroy[index] as DriftingOrb);
        break;
      case 49:
        this.Chains.Add(GameState.pendingDestroy[index] as FadeOutSprite);
        break;
      case 50:
        this.Weights.Add(GameState.pendingDestroy[index] as ScrollingCredits);
        break;
      case 51:
        this.Nets.Add(GameState.pendingDestroy[index] as TimedPickup);
        break;
      }
    }
    // Emptying the queue here means a later LoadContent does not take in the same objects a second
    // time.
    GameState.pendingDestroy.Clear();

    // IsPaused is still false only before the first startup Update. A reload after that skips
    // these defaults and spawns and keeps the scene's current state.
    if (this.IsPaused == false) {
      this.SceneIndex = 6;
      this.Title = System.String.Empty;
      // Width and Height are set before ApplyBackBufferSize runs at the end of this method.
      this.Width = 1024;
      this.Height = 768;
      this.IsComplete = false;
      this.ShowHud = false;
      this.IsDirty = true;
      // Draw divides each component by 255 to get the clear colour, so (0, 0, 0) clears to black.
      this.CameraPosition = new Microsoft.Xna.Framework.Vector3(0f, 0f, 0f);
      // FrameRate also sets the fixed update step below.
      this.FrameRate = 60;

      // All eight entries are built from the same arguments. Draw reads their IsScalable, Layer,
      // Bounds, Origin, BaseSize and Viewport fields to decide which layers to draw and how each
      // one follows its target.
      this.Particles[0] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
      this.Particles[1] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
      this.Particles[2] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
      this.Particles[3] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
      this.Particles[4] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
      this.Particles[5] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
      this.Particles[6] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
      this.Particles[7] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));

      // All eight sprite entries are built alike. Update calls Update on every slot with no null
      // check, while Draw skips null slots.
      this.Sprites[0] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
      this.Sprites[1] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
      this.Sprites[2] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
      this.Sprites[3] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
      this.Sprites[4] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
      this.Sprites[5] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
      this.Sprites[6] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
      this.Sprites[7] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));

      // Seven objects are spawned at fixed coordinates, each with the two integer arguments passed
      // here.
      GameUtilities.SpawnObject(0f, 0f, 5, 100006);
      GameUtilities.SpawnObject(480f, 416f, 29, 100050);
      GameUtilities.SpawnObject(676f, 78f, 26, 100051);
      GameUtilities.SpawnObject(676f, 158f, 27, 100052);
      GameUtilities.SpawnObject(480f, 336f, 28, 100056);
      GameUtilities.SpawnObject(160f, 176f, 44, 100070);
      GameUtilities.SpawnObject(160f, 656f, 45, 100071);

      // With FrameRate at 60, the fixed step is 1/60 s, about 16.7 ms per update.
      GameState.Window.TargetElapsedTime = System.TimeSpan.FromSeconds(1.0/ ((System.Double) (this.FrameRate)));
    }

    // This runs on every load, including reloads that skip the block above.
    GameState.ApplyBackBufferSize();
    // Resetting the game's elapsed time keeps the time spent loading from counting as one long
    // frame in the next update.
    this.ScreenManager().Game.ResetElapsedTime();
  }

  public override void UnloadContent()
  {
    // Releases everything loaded through this scene's content manager.
    this.Content.Unload();
  }

  public override void Update(Microsoft.Xna.Framework.GameTime gameTime, System.Boolean otherScreenHasFocus, System.Boolean coveredByOtherScreen)
  {
    base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

    // Nothing below runs while the screen is inactive, including the pending scene switch at the
    // end.
    if (this.IsActive() == true) {
      // The PrimitiveBatch is created anew after the toggle so it is bound to the device as it
      // stands after the mode change.
      if (KeyboardPoller.F4KeyPressed == true) {
        GameState.Window.Graphics.ToggleFullScreen();
        this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);
      }

      // Startup branch, which runs once. It sends event 0, then the (7, 2) event only while the
      // static GameState.isPaused is false, then (7, 4), and finally sets IsPaused so later frames
      // take the else branch.
      if (this.IsPaused == false) {
        this.IsLoaded = true;

        // Each pass re-snapshots TileList, so objects added by one pass's handlers receive the
        // later passes in the same frame.
        this.Tiles = this.TileList.ToArray();
        for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
          GameState.DispatchEvent(this.Tiles[index], 0, -1, false);
          this.Tiles[index].IsMoving = true;
        }

        // GameState.isPaused is static and is set true right after this pass, so (7, 2) goes out
        // only from the first scene whose startup branch runs while the flag is false.
        if (GameState.isPaused == false) {
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 7, 2, false);
          }
          GameState.isPaused = true;
        }

        this.Tiles = this.TileList.ToArray();
        for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
          GameState.DispatchEvent(this.Tiles[index], 7, 4, false);
        }

        // From here on, Draw renders and Update runs the per-frame branch.
        this.IsPaused = true;
      } else {
        {
          // Per-frame event order: (3,1), (2,-1), (5,-1), (9,-1), (10,-1), (6,-1), (3,0), then
          // movement and sprite updates, then (7,0), (7,1), (4,-1) and (3,2). Changing this order
          // changes which state each handler sees.
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 3, 1, false);
          }
        }
        
        { 
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 2, -1, false);
          }
        }

        {
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 5, -1, false);
          }
        }

        { 
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 9, -1, false);
          }
        }

        { 
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 10, -1, false);
          }
        }

        { 
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 6, -1, false);
          }
        }

        {
          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 3, 0, false);
          }
        }

        // This loop enumerates TileList itself, not a snapshot, so nothing called in it may add
        // objects to TileList or remove them, or the enumeration throws.
        foreach (GameObject item in this.TileList) {
          // An object with a MovePath walks its node list; any other object moves by its velocity
          // vector.
          if (item.MovePath != null) {
            // Movement needs a positive PathOffset and a PathIndex not yet past the last node.
            // Once PathIndex equals Children.Count the object stops.
            if ((((System.Double) (item.PathOffset)) > 0) && (item.PathIndex != item.MovePath.Children.Count)) {
              // The object's point is taken as (X+16, Y+16), and it turns to face the current
              // node.
              item.SetAngle((System.Single) (GameUtilities.AngleBetween((item.X + 16), (item.Y + 16), item.MovePath.Children[item.PathIndex].X, item.MovePath.Children[item.PathIndex].Y)));
              
              // One step is PathOffset × node.Z / 100 pixels along the angle in degrees, with
              // 0.0174… being π/180. Y uses −sin because screen Y grows downward. For example,
              // PathOffset 4 with Z 50 and angle 0 moves X by +2.
              item.X = ((System.Single) ((item.X + (((System.Double) (System.Math.Cos(0.017453292519943295 * ((System.Double) (item.GetAngle()))))) * ((System.Double) ((item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0)))))))); 
              item.Y = ((System.Single) ((item.Y + (-((System.Double) (System.Math.Sin(0.017453292519943295 * ((System.Double) (item.GetAngle()))))) * ((System.Double) ((item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0))))))));
                                                        
              System.Single distance = GameUtilities.DistanceBetween((item.X + 16), (item.Y + 16), item.MovePath.Children[item.PathIndex].X, item.MovePath.Children[item.PathIndex].Y);

              // The node counts as reached once the remaining distance is no more than one step.
              // Only the last node snaps the object so that (X+16, Y+16) lands exactly on it,
              // while an intermediate node is left with whatever overshoot the step gave.
              if (((System.Double) (distance)) <= ((System.Double) ((item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0))))) {
                if (item.PathIndex == (item.MovePath.Children.Count - 1)) {
                  item.X = ((System.Single) (item.MovePath.Children[item.PathIndex].X - 16));
                  item.Y = ((System.Single) (item.MovePath.Children[item.PathIndex].Y - 16));

                  // On the last node the index becomes Children.Count, which fails the test above
                  // and ends path movement.
                  item.PathIndex++;
                } else {
                  item.PathIndex++;
                }
              }
            }
        
            // Position mirrors X and Y after each move.
            item.Position.X = item.X;
            item.Position.Y = item.Y;
          } else {
            // ScrollY adds speed along StartAngle every frame. For example, StartAngle 90 with
            // ScrollY 0.5 changes VectorY by −0.5 per frame, which is upward on screen.
            if (item.ScrollY != 0) {
              item.SetVectorX(item.GetVectorX() + ((System.Single) (System.Math.Cos(0.017453292519943295 * ((System.Double) (item.StartAngle))) * ((System.Double) (item.ScrollY)))));
              item.SetVectorY(item.GetVectorY() + ((System.Single) (-(System.Math.Sin(0.017453292519943295 * ((System.Double) (item.StartAngle))) * ((System.Double) (item.ScrollY))))));
            }
            // ScrollX × 3 is taken off each axis toward zero and clamped so the sign never flips.
            // For example, VectorX 1 with ScrollX 0.5 gives 1 − 1.5 = −0.5, which is set to 0.
            // Each axis slows on its own, so diagonal motion does not keep its direction while
            // slowing.
            if ((item.GetVectorX() != 0) && (item.ScrollX != 0)) {
              if (((System.Double) (item.GetVectorX())) > 0) {
                item.SetVectorX((item.GetVectorX() - ((System.Single) (((System.Double) ((item.ScrollX * 3)))))));
                if (((System.Double) (item.GetVectorX())) < 0) {
                  item.SetVectorX(0);
                }
              } else if (((System.Double) (item.GetVectorX())) < 0) {
                item.SetVectorX((item.GetVectorX() + ((System.Single) (((System.Double) ((item.ScrollX * 3)))))));
                if (((System.Double) (item.GetVectorX())) > 0) {
                  item.SetVectorX(0);
                }
              }
            }
            if ((item.GetVectorY() != 0) && (item.ScrollX != 0)) {
              if (((System.Double) (item.GetVectorY())) > 0) {
                item.SetVectorY((item.GetVectorY() - ((System.Single) (((System.Double) ((item.ScrollX * 3)))))));
                if (((System.Double) (item.GetVectorY())) < 0) {
                  item.SetVectorY(0);
                }
              } else if (((System.Double) (item.GetVectorY())) < 0) {
                item.SetVectorY((item.GetVectorY() + ((System.Single) (((System.Double) ((item.ScrollX * 3)))))));
                if (((System.Double) (item.GetVectorY())) > 0) {
                  item.SetVectorY(0);
                }
              }
            }
            // The velocity is added after the acceleration and the slowing, so this frame's
            // changes already count.
            item.X = ((System.Single) ((item.X + item.GetVectorX())));
            item.Y = ((System.Single) ((item.Y + item.GetVectorY())));
            item.Position.X = item.X;
            item.Position.Y = item.Y;
          }
        }

        // Every Sprites entry must be set here, since this loop calls Update with no null check.
        foreach (SpriteSpecWithSpeed sprite in this.Sprites) {
          sprite.Update();
        }

        this.Tiles = this.TileList.ToArray();
        for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
          GameState.DispatchEvent(this.Tiles[index], 7, 0, false);
        }

        this.Tiles = this.TileList.ToArray();
        for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
          GameState.DispatchEvent(this.Tiles[index], 7, 1, false);
        }

        this.Tiles = this.TileList.ToArray();
        for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
          GameState.DispatchEvent(this.Tiles[index], 4, -1, false);
        }

        // The copies below go to the snapshot's objects, so handlers of this event may add,
        // remove or reorder objects.
        this.Tiles = this.TileList.ToArray();
        for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
          GameState.DispatchEvent(this.Tiles[index], 3, 2, false);
          // After its (3,2) event, each object stores its current ScaleX, ScaleY, frame, position
          // and heading in these fields, so they hold the values as of the end of this update.
          this.Tiles[index].MinSpeed = this.Tiles[index].ScaleX;
          this.Tiles[index].MaxSpeed = this.Tiles[index].ScaleY;
          this.Tiles[index].Acceleration = this.Tiles[index].GetFrameOrDefault();
          this.Tiles[index].Deceleration = this.Tiles[index].Position.X;
          this.Tiles[index].TurnRate = this.Tiles[index].Position.Y;
          this.Tiles[index].Range = this.Tiles[index].GetHeading();
          this.Tiles[index].SetSnapshotTaken(false);
          this.Tiles[index].SetBackup(false);
        }
        
        // Each track counts updates in Loops and pops the head of Frames once Loops reaches Speed
        // + Height. For example, Speed 10 and Height 5 pop after 15 updates, unless the pop is
        // blocked.
        foreach (AnimationTrack track in GameState.effects) {
          track.Loops++;
          // Frame is set to 0 on every update.
          track.Frame = 0;
          track.Elapsed++;
          if ((track.Loops >= (track.Speed + track.Height)) && (track.Frames.Count > 0)) {
            System.Boolean isBlocked = false;
            // The head entry is never blocked while it equals TotalLoops. Otherwise it waits as
            // long as any object's Id equals it.
            if (track.Frames[0] != track.TotalLoops) {
              isBlocked = ListExtensions.Any(this.TileList, delegate(GameObject tile) {
                return ((System.Boolean) (tile.Id == track.Frames[0]));
              });
            }
            if (isBlocked == false) {
              // After a pop the count restarts, and TotalLoops takes the new head, which that
              // head's blocking test then compares against.
              track.Frames.RemoveAt(0);
              track.Loops = 0;

              if (track.Frames.Count > 0) {
                track.TotalLoops = track.Frames[0];
              }
            }
          }
          // Elapsed wraps at Height, so a Height of 0 or less resets it on every update.
          if (track.Elapsed >= track.Height) {
            track.Elapsed = 0;
          }
        }
      }

      // This cleanup and the switch check run on every active frame, including the startup one.
      GameState.CleanupSounds();
      // −1337 means no switch has been asked for. Any other negative value is discarded without a
      // switch, and the value is reset to −1337 so each request is handled only once.
      if (GameState.requestedSceneIndex != -1337) {
        if (GameState.requestedSceneIndex >= 0) {
          GameState.SwitchScene(GameState.requestedSceneIndex);
        }

        GameState.requestedSceneIndex = -1337;
      }
    }
  }

  public override void HandleInput(InputState input)
  {
    // The exception's parameter name comes from ResourceStrings.
    if (input == null) { throw new System.ArgumentNullException(ResourceStrings.GetString(1092265041)); }

    // Keys are polled first, then the mouse, then the gamepad states are loaded from the given
    // InputState.
    KeyboardPoller.PollKeys();
    MouseInput.Update();
    GamePadInput.LoadStates(input);
  }

  public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
  {
    // Draw renders nothing until the first active Update has set IsPaused.
    if (this.IsPaused == true) {
      GameState.Window.postProcess.BeginDraw();

      GameState.UpdateFps(gameTime);

      // MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
      GameState.Window.Window.Title = this.Title == string.Empty ? " " : this.Title;
      
      // CameraPosition holds 0–255 colour components, which become 0–1 floats here. When IsDirty
      // is false the screen is not cleared.
      if (this.IsDirty == true) {
        this.ScreenManager().GraphicsDevice.Clear(new Microsoft.Xna.Framework.Color(this.CameraPosition.X / 255f, this.CameraPosition.Y / 255f, this.CameraPosition.Z / 255f));
      }
      
      GameState.nextScene = this;
      // OrderBy is stable and sorts on −Priority, so higher Priority objects come first and
      // objects with equal Priority keep their order. The event-8 draw passes below follow this
      // order, and TileList is replaced by a new list on every frame.
      this.TileList = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(this.TileList, (GameObject tile) => -tile.Priority));
      
      // With ShowHud on, each scalable viewport entry is drawn in its own pass. LoadContent sets
      // ShowHud off, which gives one pass with Timer at −1.
      if (this.ShowHud == true) {          
        for (System.Int32 layer = 0; layer < this.Particles.Length; layer++) {
          // Timer records the layer being drawn and picks the viewport below.
          this.Timer = layer;

          // Entries whose IsScalable is false are not drawn at all.
          if (this.Particles[layer].IsScalable == true) {
            // Layer is the Id of the object this view follows, and −1 means no target, in which
            // case Bounds stays as it is.
            if (this.Particles[layer].Layer != -1) {
              GameObject target = ListExtensions.Find(this.TileList, delegate(GameObject tile) {
                return ((System.Boolean) (tile.Id == this.Particles[layer].Layer));
              });

              if (target != null) {
                // Origin.X is the margin kept between the target and the left edge. When the
                // target gets closer, Bounds snaps to floor(X) − Origin.X if BaseSize.X is −1, or
                // else moves left by BaseSize.X per frame. For example, Bounds.X 100 with target X
                // 110.7 and Origin.X 32 snaps to 78.
                if (this.Particles[layer].Bounds.X > (System.Math.Floor((System.Double) (target.X)) - this.Particles[layer].Origin.X)) {
                  if (this.Particles[layer].BaseSize.X == -1) {
                    this.Particles[layer].Bounds.X = System.Convert.ToInt32((System.Math.Floor((System.Double) (target.X)) - this.Particles[layer].Origin.X));
                  } else {
                    this.Particles[layer].Bounds.X -= System.Convert.ToInt32(this.Particles[layer].BaseSize.X);
                  }
                }
                // The right-hand test uses the target's X, the width of the view and the margin.
                // For example, X 800, Width 640 and Origin.X 32 give 192, so a Bounds.X of 100
                // snaps to 192.
                if (this.Particles[layer].Bounds.X < (System.Math.Floor((System.Double) (target.X)) - this.Particles[layer].Bounds.Width + this.Particles[layer].Origin.X)) {
                  if (this.Particles[layer].BaseSize.X == -1) {
                    this.Particles[layer].Bounds.X = System.Convert.ToInt32((System.Math.Floor((System.Double) (target.X)) - this.Particles[layer].Bounds.Width + this.Particles[layer].Origin.X));
                  } else {
                    this.Particles[layer].Bounds.X += System.Convert.ToInt32(this.Particles[layer].BaseSize.X);
                  }
                }
                // The vertical tests follow the same rules using Y, Height, Origin.Y and
                // BaseSize.Y.
                if (this.Particles[layer].Bounds.Y > (System.Math.Floor((System.Double) (target.Y)) - this.Particles[layer].Origin.Y)) {
                  if (this.Particles[layer].BaseSize.Y == -1) {
                    this.Particles[layer].Bounds.Y = System.Convert.ToInt32((System.Math.Floor((System.Double) (target.Y)) - this.Particles[layer].Origin.Y));
                  } else {
                    this.Particles[layer].Bounds.Y -= System.Convert.ToInt32(this.Particles[layer].BaseSize.Y);
                  }
                }
                if (this.Particles[layer].Bounds.Y < (System.Math.Floor((System.Double) (target.Y)) - this.Particles[layer].Bounds.Height + this.Particles[layer].Origin.Y)) {
                  if (this.Particles[layer].BaseSize.Y == -1) {
                    this.Particles[layer].Bounds.Y = System.Convert.ToInt32((System.Math.Floor((System.Double) (target.Y)) - this.Particles[layer].Bounds.Height + this.Particles[layer].Origin.Y));
                  } else {
                    this.Particles[layer].Bounds.Y += System.Convert.ToInt32(this.Particles[layer].BaseSize.Y);
                  }
                }
              }
            }

            // Immediate mode with AlphaBlend draws each call as it is made, so within a pass
            // sprites go under the objects and decals go on top.
            this.SpriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);

            this.ScreenManager().GraphicsDevice.Viewport = this.Particles[this.Timer].Viewport;
            {
              for (System.Int32 spriteIndex = 0; spriteIndex < this.Sprites.Length; spriteIndex++) {
                if (this.Sprites[spriteIndex] != null) {
                  this.Sprites[spriteIndex].Draw();
                }
              }
              
              this.Tiles = this.TileList.ToArray();
              for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
                // Event 8 is sent in the Priority order set above.
                GameState.DispatchEvent(this.Tiles[index], 8, -1, false);
              }
              
              for (System.Int32 decalIndex = 0; decalIndex < this.Decals.Count; decalIndex++) {
                this.Decals[decalIndex].DrawSprite();
              }
            }
          
            this.SpriteBatch.End();
          }
        }
      } else {
        // The single pass draws in the same order as each layer pass, with no viewport change.
        this.SpriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);

        this.Timer = -1;
        {
          for (System.Int32 spriteIndex = 0; spriteIndex < this.Sprites.Length; spriteIndex++) {
            if (this.Sprites[spriteIndex] != null) {
              this.Sprites[spriteIndex].Draw();
            }
          }

          this.Tiles = this.TileList.ToArray();
          for (System.Int32 index = 0; index < this.Tiles.Length; index = (index + 1)) {
            GameState.DispatchEvent(this.Tiles[index], 8, -1, false);
          }
          
          for (System.Int32 decalIndex = 0; decalIndex < this.Decals.Count; decalIndex = (decalIndex + 1)) {
            this.Decals[decalIndex].DrawSprite();
          }
        }
      
        this.SpriteBatch.End();
      }
      
      // While the screen is transitioning, the back buffer is faded toward black by 255 minus the
      // screen's Alpha.
      if (this.TransitionPosition() > 0) {
        this.ScreenManager().FadeBackBufferToBlack(255 - this.Alpha());
      }
    }
  }
}
