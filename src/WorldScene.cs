/*
 * Runs one game scene. LoadContent registers the scene and moves objects queued in
 * GameState.pendingDestroy into TileList and, by Category, into the typed lists. On first load it
 * also sets the default scene values, viewports and sprites. Update runs a one-time set of object
 * events on the first active frame; each later frame sends TileList a fixed order of DispatchEvent
 * passes around the built-in path and velocity movement, advances the GameState.effects tracks and
 * applies any requested scene switch. Draw renders only once IsPaused is set, sorting TileList by
 * Priority and drawing once or once per enabled viewport with camera following. IsPaused is the
 * shared flag that separates first-time setup from the running loop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

public sealed partial class WorldScene : Level 
{
	#region Variables
	
	/// <summary>
	/// The primitive batch bound to the graphics device
	/// </summary>
	private PrimitiveBatch primitiveBatch = null;
	
	#endregion
	
	#region Constructor
	
	/// <summary>
	/// Constructor that sets the screen transition times
	/// </summary>
	public WorldScene()
	{
		// Both transitions take 200 ms: the arguments are days, hours, minutes, seconds and
		// milliseconds.
		SetTransitionOnTime(new TimeSpan(0, 0, 0, 0, 200));
		SetTransitionOffTime(new TimeSpan(0, 0, 0, 0, 200));
	}
	
	#endregion
	
	#region Protected Methods

	/// <summary>
	/// LoadContent gets called whenever the game starts
	/// </summary>
    public override void LoadContent()
	{
		base.LoadContent();
		
		// The primitive batch is bound to the graphics device as it is now; Update rebuilds it
		// after a full-screen toggle.
		primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
		
		// The scene records itself as GameState.currentScene and as slot 1 of Screens.Scenes,
		// which matches the SceneIndex of 1 set during first-time setup.
		GameState.currentScene = this;
		
		Screens.Scenes[1] = this;
		
		// Every queued object joins TileList, and by its Category also joins one of the typed
		// lists. A Category outside 0 to 51 joins only TileList. Each `as` cast gives null when
		// the object is not of the named type, and that value is what the typed list receives.
		for(int i = 0; i < GameState.pendingDestroy.Count; i++)
		{
			TileList.Add(GameState.pendingDestroy[i]);
			
			switch(GameState.pendingDestroy[i].Category)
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
		
		// The queue is emptied after the loop, so a later load does not add the same objects a
		// second time.
		GameState.pendingDestroy.Clear();
		
		//Create information if it doesn't already exist
		if(!IsPaused)
		{
			// This block runs only while IsPaused is false, so a scene that has already passed its
			// first Update keeps its values when it loads again. The defaults are 1024 by 768 at
			// 60 frames per second.
			SceneIndex = 1;
			Title = "";
			Width = 1024;
			Height = 768;
			IsComplete = false;
			ShowHud = false;
			IsDirty = true;
			CameraPosition = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
			FrameRate = 60;
			
			// Every entry in Particles gets an identical ViewportState built around a 640 by 480
			// area at the origin.
			for(int i = 0; i < Particles.Length; i++)
			{
				Particles[i] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			}
			
			// Sprites 0 to 7 are all rebuilt here; entry 0 differs from the other seven in three
			// of its boolean arguments.
			Sprites[0] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, false, false, 0, 0, true, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			Sprites[1] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			Sprites[2] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			Sprites[3] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			Sprites[4] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			Sprites[5] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			Sprites[6] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			Sprites[7] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			
			// The two spawns happen only during first-time setup, so loading a scene that is
			// already set up does not spawn them again.
			GameUtilities.SpawnObject(96f, 16f, 16, 100036);
			GameUtilities.SpawnObject(0f, 0f, 1, 100038);

			// FrameRate also sets the update rate: 60 gives a target of about 16.7 ms per frame.
			GameState.Window.TargetElapsedTime = TimeSpan.FromSeconds(1.0 / FrameRate);
		}
		
		// The back buffer size is applied on every load, set up or not. ResetElapsedTime then
		// keeps the game loop from treating the loading time as lag that it must catch up on.
		GameState.ApplyBackBufferSize();
		
		ScreenManager().Game.ResetElapsedTime();
    }
	
	/// <summary>
	/// UnloadContent will be called once per game and is the place to unload all content.
	/// </summary>
    public override void UnloadContent()
	{
		// Releases every asset loaded through this scene's content manager at once, rather than
		// asset by asset.
		Content.Unload();
    }
	
	/// <summary>
	/// Allows the game to run logic such as updating the world,
	/// checking for collisions, gathering input, and playing audio.
	/// </summary>
	/// <param name="gameTime">Provides a snapshot of timing values.</param>
    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
	{
		base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
		
		// While IsActive() is false nothing below runs, and that includes a pending scene switch.
		if(IsActive())
		{
			if(KeyboardPoller.F4KeyPressed)
			{
				// Toggling full screen can reset the graphics device, so the primitive batch is
				// created again against it.
				GameState.Window.Graphics.ToggleFullScreen();
				primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
			}
			
			// The first active frame with IsPaused false takes this branch once. It runs an event
			// pass that also sets IsMoving on every object, then a pass guarded by
			// GameState.isPaused, then a final pass. After that IsPaused becomes true and every
			// later frame takes the else branch.
			if(!IsPaused)
			{
				IsLoaded = true;
				
				// Before each pass TileList is copied into Tiles. Objects that a handler adds or
				// removes therefore affect the next pass and not the one running. The same
				// copy-then-loop pattern repeats throughout.
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 0, -1, false);
					Tiles[i].IsMoving = true;
				}
				
				// This flag lives on GameState, not on the scene, so once it is true this pass is
				// skipped on any later first frame unless other code clears it.
				if(!GameState.isPaused)
				{
					Tiles = TileList.ToArray();
					
					for(int i = 0; i < Tiles.Length; i++)
					{
						GameState.DispatchEvent(Tiles[i], 7, 2, false);
					}
					
					GameState.isPaused = true;
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 7, 4, false);
				}
				
				IsPaused = true;
			}
			else
			{
				// Each running frame sends these passes in this fixed order before movement.
				// Reordering them changes which handlers see positions from before this frame's
				// move.
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 3, 1, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 2, -1, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 5, -1, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 9, -1, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 10, -1, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 6, -1, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 3, 0, false);
				}
				
				//Apply all movement for remaining information
				foreach(GameObject item in TileList)
				{
					// Objects with a MovePath follow it; all others move by their own velocity.
					// TileList is enumerated directly here rather than through a copy, so nothing
					// in this loop may add or remove objects.
					if(item.MovePath != null)
					{
						// PathOffset is the step length. At zero or below the object stays put,
						// but its Position is still synced. A PathIndex equal to Children.Count
						// marks the path as finished.
						if(item.PathOffset > 0d)
						{
							if(item.PathIndex != item.MovePath.Children.Count)
							{
								// The heading is aimed from the point X+16, Y+16 toward the
								// current node, so it is that point, not X, Y, that reaches the
								// node.
								item.SetAngle((float)GameUtilities.AngleBetween(item.X + 16f, item.Y + 16f, item.MovePath.Children[item.PathIndex].X, item.MovePath.Children[item.PathIndex].Y));
								// The step is PathOffset scaled by the point's Z as a percentage:
								// PathOffset 4 with Z 50 moves 2 pixels a frame. Angles are in
								// degrees, and Y is subtracted because screen Y grows downward.
								item.X += (float)(Math.Cos(Math.PI / 180 * item.GetAngle()) * (item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0)));
								item.Y -= (float)(Math.Sin(Math.PI / 180 * item.GetAngle()) * (item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0)));
								// The distance is measured after the step, and a node counts as
								// reached when it lies within one step. With PathOffset 4 and Z
								// 50, anything within 2 pixels advances PathIndex.
								float distance = GameUtilities.DistanceBetween(item.X + 16f, item.Y + 16f, item.MovePath.Children[item.PathIndex].X, item.MovePath.Children[item.PathIndex].Y);
								
								//if the destination location is reached, then continue to the next destination
								if((distance <= item.PathOffset * (item.MovePath.Children[item.PathIndex].Z / 100.0)))
								{
									//if the final point has been reached, then jump to the end location
									if(item.PathIndex == item.MovePath.Children.Count - 1)
									{
										// On the last node the object snaps so that X+16, Y+16
										// lies exactly on it. PathIndex then moves to
										// Children.Count, which stops any further path movement.
										item.X = item.MovePath.Children[item.PathIndex].X - 16;
										item.Y = item.MovePath.Children[item.PathIndex].Y - 16;
										item.PathIndex++;
									}
									else
									{
										// Intermediate nodes are not snapped to; the object
										// carries on toward the next node from wherever its step
										// left it.
										item.PathIndex++;
									}
								}
							}
						}
						
						// Position is copied from X and Y whether or not the object moved this
						// frame.
						item.Position.X = item.X;
						item.Position.Y = item.Y;
					}
					else
					{
						// ScrollY adds thrust every frame along StartAngle, which is in degrees,
						// and Y is subtracted as in path movement. StartAngle 90 with ScrollY 2
						// lowers VectorY by 2 each frame.
						if(item.ScrollY != 0f)
						{
							item.SetVectorX(item.GetVectorX() + (float)(Math.Cos(Math.PI / 180 * item.StartAngle) * item.ScrollY));
							item.SetVectorY(item.GetVectorY() - (float)(Math.Sin(Math.PI / 180 * item.StartAngle) * item.ScrollY));
						}
						
						// ScrollX acts as friction. Each frame, 3 times ScrollX is taken off each
						// velocity component toward zero, clamped so the component never changes
						// sign. VectorX 5 with ScrollX 0.5 goes 3.5, 2, 0.5 and then 0.
						if((item.GetVectorX() != 0f) && (item.ScrollX != 0f))
						{
							if((item.GetVectorX() > 0f))
							{
								item.SetVectorX((float)item.GetVectorX() - ((float)item.ScrollX * 3));
								if((item.GetVectorX() < 0f)) item.SetVectorX(0);
							}
							else if((item.GetVectorX() < 0f))
							{
								item.SetVectorX((float)item.GetVectorX() + ((float)item.ScrollX * 3));
								if((item.GetVectorX() > 0f)) item.SetVectorX(0);
							}
						}
						
						if((item.GetVectorY() != 0f) && (item.ScrollX != 0f))
						{
							if((item.GetVectorY() > 0f))
							{
								item.SetVectorY((float)item.GetVectorY() - ((float)item.ScrollX * 3));
								if((item.GetVectorY() < 0f)) item.SetVectorY(0);
							}
							else if((item.GetVectorY() < 0f))
							{
								item.SetVectorY((float)item.GetVectorY() + ((float)item.ScrollX * 3));
								if((item.GetVectorY() > 0f)) item.SetVectorY(0);
							}
						}
						
						// Velocity is applied after thrust and friction, so this frame's move
						// already uses the adjusted speed.
						item.X += item.GetVectorX();
						item.Y += item.GetVectorY();
						
						item.Position.X = item.X;
						item.Position.Y = item.Y;
					}
				}
				
				// This foreach calls Update on every entry, so all eight Sprites must be non-null
				// here, whereas Draw skips null entries.
				foreach(SpriteSpecWithSpeed item in Sprites)
				{
					item.Update();
				}
				
				// These passes run after movement, so their handlers see this frame's new
				// positions.
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 7, 0, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 7, 1, false);
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 4, -1, false);
				}
				
				Tiles = TileList.ToArray();
				
				// After the last pass each object's ScaleX, ScaleY, current frame, position and
				// heading are copied into MinSpeed through Range, and both flags are cleared.
				// Until the next frame's copy, those fields hold this frame's end state.
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 3, 2, false);
					
					Tiles[i].MinSpeed = Tiles[i].ScaleX;
					Tiles[i].MaxSpeed = Tiles[i].ScaleY;
					Tiles[i].Acceleration = Tiles[i].GetFrameOrDefault();
					Tiles[i].Deceleration = Tiles[i].Position.X;
					Tiles[i].TurnRate = Tiles[i].Position.Y;
					Tiles[i].Range = Tiles[i].GetHeading();
					Tiles[i].SetSnapshotTaken(false);
					Tiles[i].SetBackup(false);
				}
				
				// One TrackScope is made per frame and shared by every track for the IsBlocking
				// predicate.
				TrackScope scope = new TrackScope();
				
				foreach(AnimationTrack item in GameState.effects)
				{
					// The same TrackScope is reused, so track must be set before
					// IsBlocking runs for this track.
					scope.track = item;
					
					// Frame is reset to 0 every frame. Elapsed counts up and wraps to 0 once it
					// reaches Height: with Height 3 it runs 1, 2, 0, 1, 2, 0.
					item.Loops++;
					item.Frame = 0;
					item.Elapsed += 1;
					
					// A track's head entry is considered once Loops reaches Speed + Height; Speed
					// 2 and Height 3 gives five frames. It is held back only while the head
					// differs from TotalLoops and some object matches IsBlocking. Otherwise
					// it is removed, Loops restarts and the next entry becomes TotalLoops.
					if((item.Loops) >= ((item.Speed + item.Height)) && (item.Frames.Count > 0))
					{
						// While the head is held back nothing changes, and Loops keeps growing, so
						// the check repeats on every later frame until no object's Id matches.
						if((item.Frames[0] != item.TotalLoops) && (ListExtensions.Any<GameObject>(TileList, scope.IsBlocking)))
						{
						}
						else
						{
							item.Frames.RemoveAt(0);
							item.Loops = 0;
							
							if(item.Frames.Count > 0)
							{
								// TotalLoops takes the new head here, so that head passes the
								// blocking check the next time Loops reaches the threshold, unless
								// other code changes TotalLoops first.
								item.TotalLoops = item.Frames[0];
							}
						}
					}
					
					if((item.Elapsed >= item.Height))
					{
						item.Elapsed = 0;
					}
				}
			}
			
			// Sound cleanup runs on every active frame, in both the setup and the running branch.
			GameState.CleanupSounds();
			
			// When requestedSceneIndex holds anything other than -1337, the request is consumed
			// once. A non-negative index switches scene, a negative one is dropped, and in both
			// cases the field is reset.
			if(GameState.requestedSceneIndex != -1337)
			{
				if(GameState.requestedSceneIndex >= 0)
				{
					GameState.SwitchScene(GameState.requestedSceneIndex);
				}
				
				GameState.requestedSceneIndex = -1337;
			}
		}
    }
	
	/// <summary>
	/// Polls the keyboard, mouse and game pads.
	/// </summary>
	/// <param name="input">The current input state.</param>
    public override void HandleInput(InputState input)
	{
		// A null input is rejected before any device is polled. Keyboard, mouse and game pads are
		// then read in that order.
		if(input == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
		}
		
		KeyboardPoller.PollKeys();
		
		MouseInput.Update();
		
		GamePadInput.LoadStates(input);
	}
	
	/// <summary>
	/// This is called when the scene should be drawn.
	/// </summary>
	/// <param name="gameTime">GameTime object to use when drawing.</param>
    public override void Draw(GameTime gameTime)
	{
		if(IsPaused)
		{
			// The frame begins on the post-process target. When IsDirty is set, the clear colour
			// is each CameraPosition component divided by 255, so (255, 128, 0) clears to about
			// (1, 0.5, 0).
			GameState.Window.postProcess.BeginDraw();
			
			GameState.UpdateFps(gameTime);
			
			//General window title
			// MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
			GameState.Window.Window.Title = Title == string.Empty ? " " : Title;
			
			//Clear the backbuffer
			if(IsDirty) ScreenManager().GraphicsDevice.Clear(new Color((float)(CameraPosition.X / 255.0f), (float)(CameraPosition.Y / 255.0f), (float)(CameraPosition.Z / 255.0f)));

			// TileList is then rebuilt in descending Priority, so Priority 10 draws before
			// Priority 2 and lies beneath it. Ordering with orderby is stable, so objects with
			// equal priorities keep their order.
			GameState.nextScene = this;

			//Sort objects
			TileList = (from gameObject in TileList orderby -(gameObject.Priority) select gameObject).ToList<GameObject>();
			
			// With ShowHud set, each Particles entry whose IsScalable is true gets its own pass
			// with its own viewport. Otherwise a single pass draws into the current viewport, with
			// Timer set to -1.
			if(ShowHud)
			{
				DrawPassContext passContext = new DrawPassContext();
				passContext.Owner = this;
				
				// The context's ViewportIndex is itself the loop counter, so IsTrackedObject
				// always reads the viewport being drawn; Timer mirrors that value for the body.
				for(passContext.ViewportIndex = 0; passContext.ViewportIndex < Particles.Length; passContext.ViewportIndex++)
				{
					Timer = passContext.ViewportIndex;
					
					if(Particles[Timer].IsScalable)
					{
						//Apply personal centering to viewing frustum center object if there is a valid target object
						if(Particles[Timer].Layer != -1)
						{
							// The tracked object is the first in Priority order whose Id equals
							// Layer. If no object matches, the view stays where it is.
							GameObject tempConvertedCenterObject = ListExtensions.Find<GameObject>(TileList, passContext.IsTrackedObject);
						
							//keep working camera within tracked object if there is a tracked object
							if(tempConvertedCenterObject != null)
							{
								//if the viewing frustum is too far right, then refocus
								if((Particles[Timer].Bounds.X > Math.Floor((double)tempConvertedCenterObject.X) - Particles[Timer].Origin.X))
								{
									// A BaseSize component of -1 snaps the edge straight to its
									// limit; any other value scrolls by that many pixels per
									// frame. With Bounds.X 300, object X 320 and Origin.X 32, the
									// limit is 288, so the view snaps to 288 or moves left by
									// BaseSize.X.
									if(Particles[Timer].BaseSize.X == -1f)
									{
										Particles[Timer].Bounds.X = Convert.ToInt32(Math.Floor((double)tempConvertedCenterObject.X) - Particles[Timer].Origin.X);
									}
									else
									{
										Particles[Timer].Bounds.X -= Convert.ToInt32(Particles[Timer].BaseSize.X);
									}
								}
								
								//if the viewing frustum is too far left, then refocus
								if((Particles[Timer].Bounds.X < Math.Floor((double)tempConvertedCenterObject.X) - Particles[Timer].Bounds.Width + Particles[Timer].Origin.X))
								{
									// This opposite limit keeps the object at least Origin.X
									// inside the right edge. With object X 1000, Width 640 and
									// Origin.X 32 the limit is 392, so a Bounds.X of 300 moves up
									// to 392.
									if(Particles[Timer].BaseSize.X == -1f)
									{
										Particles[Timer].Bounds.X = Convert.ToInt32(Math.Floor((double)tempConvertedCenterObject.X) - Particles[Timer].Bounds.Width + Particles[Timer].Origin.X);
									}
									else
									{
										Particles[Timer].Bounds.X += Convert.ToInt32(Particles[Timer].BaseSize.X);
									}
								}
								
								//if the viewing frustum is too far top, then refocus
								if((Particles[Timer].Bounds.Y > Math.Floor((double)tempConvertedCenterObject.Y) - Particles[Timer].Origin.Y))
								{
									// The vertical checks mirror the horizontal ones, using
									// Origin.Y, Height and BaseSize.Y in the same way.
									if(Particles[Timer].BaseSize.Y == -1f)
									{
										Particles[Timer].Bounds.Y = Convert.ToInt32(Math.Floor((double)tempConvertedCenterObject.Y) - Particles[Timer].Origin.Y);
									}
									else
									{
										Particles[Timer].Bounds.Y -= Convert.ToInt32(Particles[Timer].BaseSize.Y);
									}
								}
								
								//if the viewing frustum is too far bottom, then refocus
								if((Particles[Timer].Bounds.Y < Math.Floor((double)tempConvertedCenterObject.Y) - Particles[Timer].Bounds.Height + Particles[Timer].Origin.Y))
								{
									if(Particles[Timer].BaseSize.Y == -1f)
									{
										Particles[Timer].Bounds.Y = Convert.ToInt32(Math.Floor((double)tempConvertedCenterObject.Y) - Particles[Timer].Bounds.Height + Particles[Timer].Origin.Y);
									}
									else
									{
										Particles[Timer].Bounds.Y += Convert.ToInt32(Particles[Timer].BaseSize.Y);
									}
								}
							}
						}
						
						// Within each pass, background sprites are drawn first, then objects
						// through event 8 in Priority order, then decals on top.
						SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
						
						ScreenManager().GraphicsDevice.Viewport = Particles[Timer].Viewport;
						
						for(int i = 0; i < Sprites.Length; i++)
						{
							if(Sprites[i] != null)
							{
								Sprites[i].Draw();
							}
						}
						
						Tiles = TileList.ToArray();
						
						for(int i = 0; i < Tiles.Length; i++)
						{
							GameState.DispatchEvent(Tiles[i], 8, -1, false);
						}

						for(int i = 0; i < Decals.Count; i++)
						{
							Decals[i].DrawSprite();
						}
						
						SpriteBatch.End();
					}
				}
			}
			else
			{
				// The single pass keeps the same layering as the per-viewport pass: sprites, then
				// objects, then decals.
				SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
				
				Timer = -1;
				
				for(int i = 0; i < Sprites.Length; i++)
				{
					if(Sprites[i] != null)
					{
						Sprites[i].Draw();
					}
				}
				
				Tiles = TileList.ToArray();
				
				for(int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 8, -1, false);
				}

				for(int i = 0; i < Decals.Count; i++)
				{
					Decals[i].DrawSprite();
				}
				
				SpriteBatch.End();
			}
			
			// While a transition is in progress, the back buffer is faded toward black by 255
			// minus Alpha().
			if(TransitionPosition() > 0f)
			{
				ScreenManager().FadeBackBufferToBlack(255 - Alpha());
			}
		}
    }
	
	#endregion

	private sealed partial class TrackScope
	{
		/// <summary>
		/// Must be set before each IsBlocking call, because the predicate reads the track stored
		/// here.
		/// </summary>
		public AnimationTrack track;
		
		/// <summary>
		/// The track waits while an object's Id equals the head of its Frames.
		/// </summary>
		public bool IsBlocking(GameObject o)
		{
			// Frames[0] is read without a count check; Update calls this only after confirming
			// that Frames.Count is above zero.
			return o.Id == track.Frames[0];
		}
	}

	private sealed partial class DrawPassContext
	{
		public int ViewportIndex;
		/// <summary>
		/// Gives the predicate access to the scene's Particles, indexed by ViewportIndex.
		/// </summary>
		public WorldScene Owner;
		
		/// <summary>
		/// The object the current viewport follows: its Id equals the viewport's Layer.
		/// </summary>
		public bool IsTrackedObject(GameObject o)
		{
			return o.Id == Owner.Particles[ViewportIndex].Layer;
		}
	}
}
