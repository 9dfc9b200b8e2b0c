/*
 * Runs one gameplay scene, registered as scene 7. LoadContent takes the objects queued in
 * GameState.pendingDestroy into TileList and its per-category lists, and on first load it sets up
 * viewports, sprite layers and spawned objects. Update drives every object through
 * GameState.DispatchEvent in a fixed order of event codes, moves objects along paths or by
 * velocity with friction, advances the shared animation tracks and applies any requested scene
 * switch. IsPaused acts as a started flag: the first active Update runs the one-time events and
 * sets it, and until then Draw renders nothing. Draw sorts objects by Priority, then renders
 * sprites, object draw events and decals, either once or once per viewport.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
#endregion

public sealed partial class GameplayScreen : Level
{
	#region Fields

	/// <summary>
	/// Created from the screen manager's graphics device in LoadContent, and created again after a
	/// full-screen toggle in Update.
	/// </summary>
	private PrimitiveBatch primitiveBatch;
	#endregion

	#region Initialization

	public GameplayScreen()
	{
		// 1.0 / 5.0 gives 0.2 seconds for both the transition on and the transition off.
		SetTransitionOnTime(TimeSpan.FromSeconds(1.0 / 5.0));
		SetTransitionOffTime(TimeSpan.FromSeconds(1.0 / 5.0));
	}
	#endregion

	#region User-Defined Methods

	public override void LoadContent()
	{
		base.LoadContent();
		this.primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
		// Registers this screen as the current scene and puts it in slot 7 of Screens.Scenes,
		// which matches the SceneIndex set below.
		GameState.currentScene = this;
		Screens.Scenes[7] = this;
		// Every queued object joins TileList, and its Category also picks one typed list for it. A
		// Category outside 0 to 51 leaves the object only in TileList.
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
		// Emptying the queue keeps a later LoadContent from adding the same objects a second time.
		GameState.pendingDestroy.Clear();
		// Scene setup runs only while the screen has not yet started. Once Update has set
		// IsPaused, a later reload keeps the current settings and objects.
		if (!IsPaused)
		{
			SceneIndex = 7;
			Title = string.Empty;
			Width = 1024;
			Height = 768;
			IsComplete = false;
			ShowHud = false;
			IsDirty = true;
			CameraPosition = new Vector3(0, 0, 0);
			FrameRate = 60;
			// All eight viewport entries start out the same, each with a 640 by 480 rectangle at
			// the origin.
			Particles[0] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			Particles[1] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			Particles[2] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			Particles[3] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			Particles[4] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			Particles[5] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			Particles[6] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			Particles[7] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32, 32), new Vector2(-1, -1));
			// Slot 0 is the only layer built from a SpriteRegistry sheet. Slots 1 to 7 get a null
			// sheet and -1 as their first argument.
			Sprites[0] = new SpriteSpecWithSpeed(0, ResourceStrings.GetString(1092264441), SpriteRegistry.Entries[0].Sheet, true, false, true, true, 1024, 772, false, new Vector2(0, 0), new Vector2(0, 0));
			Sprites[1] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0, 0), new Vector2(0, 0));
			Sprites[2] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0, 0), new Vector2(0, 0));
			Sprites[3] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0, 0), new Vector2(0, 0));
			Sprites[4] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0, 0), new Vector2(0, 0));
			Sprites[5] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0, 0), new Vector2(0, 0));
			Sprites[6] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0, 0), new Vector2(0, 0));
			Sprites[7] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0, 0), new Vector2(0, 0));
			GameUtilities.SpawnObject(0, 0, 6, 100007);
			GameUtilities.SpawnObject(672, 608, 34, 100054);
			GameUtilities.SpawnObject(644, 510, 33, 100055);
			// The frame time follows FrameRate, e.g. 60 gives about 16.7 ms per frame.
			GameState.Window.TargetElapsedTime = TimeSpan.FromSeconds(1d / FrameRate);
		}
		// Runs whether or not setup ran, so the back buffer always matches the scene's current
		// size.
		GameState.ApplyBackBufferSize();
		// Resets the game clock so that the time spent loading is not treated as one long elapsed
		// frame on the next update.
		ScreenManager().Game.ResetElapsedTime();
	}

	public override void UnloadContent()
	{
		// Releases the assets loaded through this screen's ContentManager.
		Content.Unload();
	}

	/// <summary>
	/// Does work only while the screen is active. The first active call runs the start-up events
	/// and sets IsPaused. Each later call runs the per-frame event passes, the movement step and
	/// the track step. Every active call ends with sound cleanup and any pending scene switch.
	/// </summary>
	public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
	{
		base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
		if (IsActive())
		{
			if (KeyboardPoller.F4KeyPressed)
			{
				GameState.Window.Graphics.ToggleFullScreen();
				// Built again, as in LoadContent, so that it matches the graphics device after the
				// display mode changes.
				this.primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
			}
			if (!IsPaused)
			{
				IsLoaded = true;
				// Each pass works on a fresh array copy of TileList. Handlers that add or remove
				// objects during a dispatch therefore do not disturb the loop, and new objects
				// first take part in the next pass.
				Tiles = TileList.ToArray();
				for (int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 0, -1, false);
					Tiles[i].IsMoving = true;
				}
				// GameState.isPaused is global, so event (7, 2) is sent only on the first start of
				// any scene. Events 0 and (7, 4) are sent on every start of this screen.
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
				// From now on Update takes the per-frame branch and Draw begins to render.
				IsPaused = true;
			}
			else
			{
				// The per-frame events go out in a fixed order: (3,1), 2, 5, 9, 10, 6, (3,0).
				// Movement comes next, and then (7,0), (7,1), 4 and (3,2). Moving a pass changes
				// what each handler sees from the ones before it.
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
				// Unlike the dispatch passes, this loop walks the live TileList and not a copy.
				foreach (GameObject go in TileList)
				{
					if (go.MovePath != null)
					{
						// PathIndex equal to the node count means the path is finished, so the
						// object stops. A PathOffset of 0 or less also keeps it still.
						if (go.PathOffset > 0 && go.PathIndex != go.MovePath.Children.Count)
						{
							// The angle is measured from the object's centre, its X and Y plus 16,
							// to the current node. The step along that angle is PathOffset scaled
							// by the node's Z as a percentage. For example, PathOffset 4 and Z 50
							// give 2 pixels per frame. Y is negated because screen Y grows
							// downward.
							go.SetAngle((float)GameUtilities.AngleBetween(go.X + 16, go.Y + 16, go.MovePath.Children[go.PathIndex].X, go.MovePath.Children[go.PathIndex].Y));
							go.X += (float)(Math.Cos(3.1415926535897931 / 180 * go.GetAngle()) * (go.PathOffset * (go.MovePath.Children[go.PathIndex].Z / 100.0)));
							go.Y += (float)(-(Math.Sin(3.1415926535897931 / 180 * go.GetAngle()) * (go.PathOffset * (go.MovePath.Children[go.PathIndex].Z / 100.0))));
							float distance = GameUtilities.DistanceBetween(go.X + 16, go.Y + 16, go.MovePath.Children[go.PathIndex].X, go.MovePath.Children[go.PathIndex].Y);
							// Once the object is within one step of the node, it moves on to the
							// next node. On the last node it is also snapped so that its centre
							// sits exactly on the node, and PathIndex reaches the node count,
							// which stops further movement.
							if (distance <= go.PathOffset * (go.MovePath.Children[go.PathIndex].Z / 100.0))
							{
								if (go.PathIndex == go.MovePath.Children.Count - 1)
								{
									go.X = go.MovePath.Children[go.PathIndex].X - 16;
									go.Y = go.MovePath.Children[go.PathIndex].Y - 16;
									go.PathIndex++;
								}
								else
								{
									go.PathIndex++;
								}
							}
						}
						go.Position.X = go.X;
						go.Position.Y = go.Y;
					}
					else
					{
						// With no path, ScrollY adds thrust along StartAngle to the velocity every
						// frame.
						if (go.ScrollY != 0)
						{
							go.SetVectorX(go.GetVectorX() + (float)(Math.Cos(3.1415926535897931 / 180 * go.StartAngle) * go.ScrollY));
							go.SetVectorY(go.GetVectorY() + (float)(-(Math.Sin(3.1415926535897931 / 180 * go.StartAngle) * go.ScrollY)));
						}
						// ScrollX works as friction: each axis moves toward zero by 3 × ScrollX
						// per frame and is clamped so it never crosses zero. For example, a
						// velocity of 5 with ScrollX 1 becomes 2, and then 0 instead of -1.
						if (go.GetVectorX() != 0 && go.ScrollX != 0)
						{
							if (go.GetVectorX() > 0)
							{
								go.SetVectorX(go.GetVectorX() - (float)go.ScrollX * 3F);
								if (go.GetVectorX() < 0)
								{
									go.SetVectorX(0);
								}
							}
							else if (go.GetVectorX() < 0)
							{
								go.SetVectorX(go.GetVectorX() + (float)go.ScrollX * 3F);
								if (go.GetVectorX() > 0)
								{
									go.SetVectorX(0);
								}
							}
						}
						if (go.GetVectorY() != 0 && go.ScrollX != 0)
						{
							if (go.GetVectorY() > 0)
							{
								go.SetVectorY(go.GetVectorY() - (float)go.ScrollX * 3F);
								if (go.GetVectorY() < 0)
								{
									go.SetVectorY(0);
								}
							}
							else if (go.GetVectorY() < 0)
							{
								go.SetVectorY(go.GetVectorY() + (float)go.ScrollX * 3F);
								if (go.GetVectorY() > 0)
								{
									go.SetVectorY(0);
								}
							}
						}
						go.X += go.GetVectorX();
						go.Y += go.GetVectorY();
						go.Position.X = go.X;
						go.Position.Y = go.Y;
					}
				}
				// Every Sprites slot is updated here without a null check. Draw checks each slot
				// for null before drawing it.
				foreach (SpriteSpecWithSpeed sprite in Sprites)
				{
					sprite.Update();
				}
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
				Tiles = TileList.ToArray();
				for (int i = 0; i < Tiles.Length; i++)
				{
					// After the last event of the frame, the current scales, frame, position and
					// heading are copied into MinSpeed through Range, and both flags are cleared
					// for the next frame.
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
				// TrackScope carries the current track into the IsBlocking predicate used below.
				TrackScope scope = new TrackScope();
				// Every track counts Loops and Elapsed up by one each frame, and Frame goes back
				// to 0. Once Loops reaches Speed + Height (for example 30 + 10, after 40 frames)
				// and Frames is not empty, the head entry may be dropped.
				foreach (AnimationTrack track in GameState.effects)
				{
					scope.track = track;
					track.Loops++;
					track.Frame = 0;
					track.Elapsed++;
					if (track.Loops >= track.Speed + track.Height && track.Frames.Count > 0)
					{
						// The head is dropped if it equals TotalLoops, or if no object in TileList
						// has its Id. In that case Loops restarts and TotalLoops takes the new
						// head. Otherwise the track waits and checks again each frame.
						if (track.Frames[0] == track.TotalLoops || !ListExtensions.Any(TileList, scope.IsBlocking))
						{
							track.Frames.RemoveAt(0);
							track.Loops = 0;
							if (track.Frames.Count > 0)
							{
								track.TotalLoops = track.Frames[0];
							}
						}
					}
					// Elapsed wraps back to 0 every Height frames.
					if (track.Elapsed >= track.Height)
					{
						track.Elapsed = 0;
					}
				}
			}
			GameState.CleanupSounds();
			// -1337 means no switch is requested. A request of zero or more switches the scene.
			// Any other negative request is simply cleared without a switch.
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
		// A null input throws ArgumentNullException, with the parameter name taken from
		// ResourceStrings.
		if (input == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
		}
		// Keyboard, mouse and gamepad state are refreshed on every call, so Update reads the
		// values from this poll.
		KeyboardPoller.PollKeys();
		MouseInput.Update();
		GamePadInput.LoadStates(input);
	}

	public override void Draw(GameTime gameTime)
	{
		// Nothing is drawn until the first active Update has set IsPaused.
		if (IsPaused)
		{
			GameState.Window.postProcess.BeginDraw();
			GameState.UpdateFps(gameTime);
			// MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
			GameState.Window.Window.Title = Title == string.Empty ? " " : Title;
			if (IsDirty)
			{
				// CameraPosition holds 0–255 channel values, and dividing by 255 maps them into
				// the 0–1 range of the float Color constructor. For example, (255, 0, 0) clears to
				// pure red. With IsDirty false the clear is skipped.
				ScreenManager().GraphicsDevice.Clear(new Color(CameraPosition.X / 255, CameraPosition.Y / 255, CameraPosition.Z / 255));
			}
			GameState.nextScene = this;
			// Sorting on negative Priority puts the highest priority first. With immediate sort
			// mode, the objects drawn first end up underneath later ones. OrderBy is stable, so
			// objects with equal priority keep their order.
			TileList = TileList.OrderBy(delegate(GameObject g)
			{
				return -g.Priority;
			}).ToList();
			if (ShowHud)
			{
				for (int i = 0; i < Particles.Length; i++)
				{
					// Timer holds the index of the viewport being drawn. It is set to -1 when a
					// single pass is drawn.
					Timer = i;
					if (Particles[i].IsScalable)
					{
						// A Layer other than -1 names the Id of an object the viewport follows.
						// Origin.X and Origin.Y set the margin to keep from each edge.
						if (Particles[i].Layer != -1)
						{
							GameObject GameObjectToFollow = ListExtensions.Find(TileList, g => g.Id == Particles[i].Layer);
							if (GameObjectToFollow != null)
							{
								// If the object comes closer than Origin.X to the left edge, the
								// viewport moves left. A BaseSize.X of -1 snaps it there at once,
								// and any other value moves it by that many pixels per frame. For
								// example, with Bounds.X 100, Origin.X 32 and X 120, the target is
								// 88: it snaps to 88, or moves to 96 when BaseSize.X is 4.
								if (Particles[i].Bounds.X > Math.Floor(GameObjectToFollow.X) - Particles[i].Origin.X)
								{
									if (Particles[i].BaseSize.X == -1)
									{
										Particles[i].Bounds.X = Convert.ToInt32(Math.Floor(GameObjectToFollow.X) - Particles[i].Origin.X);
									}
									else
									{
										Particles[i].Bounds.X -= Convert.ToInt32(Particles[i].BaseSize.X);
									}
								}
								// The right edge mirrors this: the limit is X minus Width plus
								// Origin.X. The two vertical checks below do the same with Y,
								// Height and BaseSize.Y.
								if (Particles[i].Bounds.X < Math.Floor(GameObjectToFollow.X) - Particles[i].Bounds.Width + Particles[i].Origin.X)
								{
									if (Particles[i].BaseSize.X == -1)
									{
										Particles[i].Bounds.X = Convert.ToInt32(Math.Floor(GameObjectToFollow.X) - Particles[i].Bounds.Width + Particles[i].Origin.X);
									}
									else
									{
										Particles[i].Bounds.X += Convert.ToInt32(Particles[i].BaseSize.X);
									}
								}
								if (Particles[i].Bounds.Y > Math.Floor(GameObjectToFollow.Y) - Particles[i].Origin.Y)
								{
									if (Particles[i].BaseSize.Y == -1)
									{
										Particles[i].Bounds.Y = Convert.ToInt32(Math.Floor(GameObjectToFollow.Y) - Particles[i].Origin.Y);
									}
									else
									{
										Particles[i].Bounds.Y -= Convert.ToInt32(Particles[i].BaseSize.Y);
									}
								}
								if (Particles[i].Bounds.Y < Math.Floor(GameObjectToFollow.Y) - Particles[i].Bounds.Height + Particles[i].Origin.Y)
								{
									if (Particles[i].BaseSize.Y == -1)
									{
										Particles[i].Bounds.Y = Convert.ToInt32(Math.Floor(GameObjectToFollow.Y) - Particles[i].Bounds.Height + Particles[i].Origin.Y);
									}
									else
									{
										Particles[i].Bounds.Y += Convert.ToInt32(Particles[i].BaseSize.Y);
									}
								}
							}
						}
						SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
						// The viewport comes from the entry chosen by Timer, which the loop has
						// just set to i.
						ScreenManager().GraphicsDevice.Viewport = Particles[Timer].Viewport;
						for (int j = 0; j < Sprites.Length; j++)
						{
							if (Sprites[j] != null)
							{
								Sprites[j].Draw();
							}
						}
						Tiles = TileList.ToArray();
						for (int j = 0; j < Tiles.Length; j++)
						{
							// Event 8 is sent to every object inside the open SpriteBatch. It
							// comes after the sprite layers and before the decals, so objects draw
							// above layers and below decals.
							GameState.DispatchEvent(Tiles[j], 8, -1, false);
						}
						for (int j = 0; j < Decals.Count; j++)
						{
							Decals[j].DrawSprite();
						}
						SpriteBatch.End();
					}
				}
			}
			else
			{
				SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
				Timer = -1;
				for (int j = 0; j < Sprites.Length; j++)
				{
					if (Sprites[j] != null)
					{
						Sprites[j].Draw();
					}
				}
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 8, -1, false);
				}
				for (int j = 0; j < Decals.Count; j++)
				{
					Decals[j].DrawSprite();
				}
				SpriteBatch.End();
			}
			// While TransitionPosition is above zero, the back buffer is faded toward black by 255
			// minus Alpha().
			if (TransitionPosition() > 0)
			{
				ScreenManager().FadeBackBufferToBlack(255 - Alpha());
			}
		}
	}
	#endregion

	private sealed partial class TrackScope
	{
		/// <summary>
		/// Set to each track in turn before IsBlocking is tested. IsBlocking reads Frames[0], and
		/// Update only calls it after checking that Frames is not empty.
		/// </summary>
		public AnimationTrack track;
		/// <summary>
		/// The track waits while an object's Id equals the head of its Frames.
		/// </summary>
		public bool IsBlocking(GameObject o)
		{
			return o.Id == track.Frames[0];
		}
	}
}
