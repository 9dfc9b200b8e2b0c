/*
 * Runs one game scene as a screen. LoadContent adopts the objects queued in
 * GameState.pendingDestroy into TileList and into typed per-category lists, and on first load sets
 * up the scene's size, view slots, sprite slots and starting objects. Update drives every scene
 * object through GameState.DispatchEvent passes in a fixed order, moves objects along paths or by
 * velocity, advances the shared GameState.effects tracks, and carries out any switch requested
 * through GameState.requestedSceneIndex. IsPaused acts as a first-frame flag: the first active
 * Update runs the setup passes and sets it, and Draw renders nothing until then.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#pragma warning disable 1591
public sealed partial class GameScreen3 : Level
{
	/// <summary>
	/// Rebuilt on the current GraphicsDevice in LoadContent and again after each F4 fullscreen
	/// toggle.
	/// </summary>
	private PrimitiveBatch primitiveBatch;
	public GameScreen3()
	{
		// Both fades last 0.2 s, and Draw fades the back buffer to black while TransitionPosition
		// is above zero.
		SetTransitionOnTime(TimeSpan.FromSeconds(0.2));
		SetTransitionOffTime(TimeSpan.FromSeconds(0.2));
	}
	public override void LoadContent()
	{
		base.LoadContent();
		primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
		// Registers this instance as the live scene and as entry 5 of the scene table, which
		// matches the SceneIndex of 5 set below.
		GameState.currentScene = this;
		Screens.Scenes[5] = this;
		// Objects handed over from the previous scene join TileList and, by Category, one typed
		// list. A Category outside 0 to 51 lands only in TileList.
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
		// Emptied after adoption, so the next scene that loads does not take in the same objects
		// again.
		GameState.pendingDestroy.Clear();
		// Scene defaults and starting objects are applied only while IsPaused is false, so a
		// reload after the first frame keeps the current state.
		if (!IsPaused)
		{
			SceneIndex = 5;
			Title = string.Empty;
			Width = 1024;
			Height = 768;
			IsComplete = false;
			ShowHud = false;
			IsDirty = true;
			// CameraPosition also serves as the clear colour in Draw, with each component divided
			// by 255, so zeros give black.
			CameraPosition = new Vector3(0f, 0f, 0f);
			FrameRate = 60;
			// All eight view slots start with the same values. Draw walks them by index when
			// ShowHud is set.
			Particles[0] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			Particles[1] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			Particles[2] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			Particles[3] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			Particles[4] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			Particles[5] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			Particles[6] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			Particles[7] = new ViewportState(false, 0, 0, 640, 480, new Rectangle(0, 0, 640, 480), -1, new Vector2(32f, 32f), new Vector2(- 1f, - 1f));
			// Every sprite slot starts with the same spec. Update and Draw visit all eight in
			// index order.
			Sprites[0] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			Sprites[1] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			Sprites[2] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			Sprites[3] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			Sprites[4] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			Sprites[5] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			Sprites[6] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			Sprites[7] = new SpriteSpecWithSpeed(- 1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Vector2(0f, 0f), new Vector2(0f, 0f));
			// Four starting objects are spawned with fixed arguments, only on a first load.
			GameUtilities.SpawnObject(0f, 0f, 4, 100005);
			GameUtilities.SpawnObject(368f, 336f, 23, 100046);
			GameUtilities.SpawnObject(368f, 416f, 24, 100047);
			GameUtilities.SpawnObject(676f, 78f, 25, 100048);
			// This must come after FrameRate is set: FrameRate 60 gives a target frame time of 1/60 s,
			// about 16.7 ms.
			GameState.Window.TargetElapsedTime = TimeSpan.FromSeconds(1d / FrameRate);
		}
		// Runs on every load, paused or not, so the back buffer follows the current Width and
		// Height.
		GameState.ApplyBackBufferSize();
		// ResetElapsedTime keeps the fixed-step game loop from treating the time spent loading as
		// lag to catch up on.
		ScreenManager().Game.ResetElapsedTime();
	}
	public override void UnloadContent()
	{
		// Releases everything loaded through this screen's ContentManager.
		Content.Unload();
	}
	public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
	{
		base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
		// Everything below runs only while IsActive() returns true, and that includes handling
		// pending scene switches.
		if (IsActive())
		{
			if (KeyboardPoller.F4KeyPressed)
			{
				// After the mode switch, a new PrimitiveBatch is made on the device as it then
				// stands.
				GameState.Window.Graphics.ToggleFullScreen();
				primitiveBatch = new PrimitiveBatch(ScreenManager().GraphicsDevice);
			}
			// On the first active frame the setup passes run once, and then IsPaused is set so
			// later frames take the else branch.
			if (!IsPaused)
			{
				IsLoaded = true;
				// Each pass takes a fresh copy of TileList. Handlers that add or remove objects
				// therefore do not disturb the array being walked, and the next pass sees their
				// changes.
				Tiles = TileList.ToArray();
				for (int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 0, - 1, false);
					Tiles[i].IsMoving = true;
				}
				// This pass is guarded by the global GameState.isPaused, which it then sets. It
				// runs for the first scene that gets here and is skipped afterwards unless other
				// code clears the flag.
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
				// The per-frame event passes run over every object in this fixed order. Reordering
				// them changes which handlers see state already updated by earlier passes.
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 3, 1, false);
				}
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 2, - 1, false);
				}
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 5, - 1, false);
				}
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 9, - 1, false);
				}
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 10, - 1, false);
				}
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 6, - 1, false);
				}
				Tiles = TileList.ToArray();
				for (int j = 0; j < Tiles.Length; j++)
				{
					GameState.DispatchEvent(Tiles[j], 3, 0, false);
				}
				// Objects with a MovePath follow its nodes, and all others move by their velocity
				// vector.
				foreach (GameObject obj in TileList)
				{
					if (obj.MovePath != null)
					{
						// PathOffset is the base step, and the current node's Z is a percentage of
						// it: PathOffset 4 with Z 50 moves 2 units per frame. Once PathIndex
						// reaches Children.Count the path is finished, so the object no longer
						// moves, though Position is still refreshed.
						if (obj.PathOffset > 0d && obj.PathIndex != obj.MovePath.Children.Count)
						{
							// Heading and distance are measured from X+16, Y+16. Angles are in
							// degrees and converted with pi/180, and the sine term is negated
							// because screen Y grows downward.
							obj.SetAngle((float)GameUtilities.AngleBetween(obj.X + 16f, obj.Y + 16f, obj.MovePath.Children[obj.PathIndex].X, obj.MovePath.Children[obj.PathIndex].Y));
							obj.X += (float)(Math.Cos(0.017453292519943295 * obj.GetAngle()) * (obj.PathOffset * (obj.MovePath.Children[obj.PathIndex].Z / 100.0)));
							obj.Y += (float)(- (Math.Sin(0.017453292519943295 * obj.GetAngle()) * (obj.PathOffset * (obj.MovePath.Children[obj.PathIndex].Z / 100.0))));
							float distance = GameUtilities.DistanceBetween(obj.X + 16f, obj.Y + 16f, obj.MovePath.Children[obj.PathIndex].X, obj.MovePath.Children[obj.PathIndex].Y);
							// When the remaining distance is within one step, the node counts as
							// reached. On the final node the object is snapped so that X+16, Y+16
							// sits exactly on it, and PathIndex moves past the end. Earlier nodes
							// are passed without snapping.
							if (distance <= obj.PathOffset * (obj.MovePath.Children[obj.PathIndex].Z / 100.0))
							{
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
						obj.Position.X = obj.X;
						obj.Position.Y = obj.Y;
					}
					else
					{
						// A nonzero ScrollY adds that much speed each frame along StartAngle,
						// which is in degrees.
						if (obj.ScrollY != 0f)
						{
							obj.SetVectorX(obj.GetVectorX() + (float)(Math.Cos(0.017453292519943295 * obj.StartAngle) * obj.ScrollY));
							obj.SetVectorY(obj.GetVectorY() + (float)(- (Math.Sin(0.017453292519943295 * obj.StartAngle) * obj.ScrollY)));
						}
						// ScrollX*3 is taken off each velocity component toward zero and clamped
						// there. For example, VectorX 5 with ScrollX 1 becomes 2, then -1, which
						// is clamped to 0, so this drag never reverses direction.
						if (obj.GetVectorX() != 0f && obj.ScrollX != 0f)
						{
							if (obj.GetVectorX() > 0f)
							{
								obj.SetVectorX(obj.GetVectorX() - (float)obj.ScrollX * 3f);
								if (obj.GetVectorX() < 0f)
								{
									obj.SetVectorX(0f);
								}
							}
							else if (obj.GetVectorX() < 0f)
							{
								obj.SetVectorX(obj.GetVectorX() + (float)obj.ScrollX * 3f);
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
								obj.SetVectorY(obj.GetVectorY() - (float)obj.ScrollX * 3f);
								if (obj.GetVectorY() < 0f)
								{
									obj.SetVectorY(0f);
								}
							}
							else if (obj.GetVectorY() < 0f)
							{
								obj.SetVectorY(obj.GetVectorY() + (float)obj.ScrollX * 3f);
								if (obj.GetVectorY() > 0f)
								{
									obj.SetVectorY(0f);
								}
							}
						}
						// Position is copied from X and Y after each move in both branches.
						obj.X += obj.GetVectorX();
						obj.Y += obj.GetVectorY();
						obj.Position.X = obj.X;
						obj.Position.Y = obj.Y;
					}
				}
				// Sprite slots update after all objects have moved.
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
					GameState.DispatchEvent(Tiles[i], 4, - 1, false);
				}
				// After this pass, each object's current scale, frame, position and heading are
				// copied into MinSpeed, MaxSpeed, Acceleration, Deceleration, TurnRate and Range,
				// and two flags are cleared. These fields therefore hold the values as they stood
				// at the end of this frame's update.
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
					Tiles[i].SetSnapshotTaken(false);
					Tiles[i].SetBackup(false);
				}
				Func<GameObject, bool> isBlocking = null;
				// One scope object is shared by every track, and the track field is reassigned at
				// the start of each iteration.
				TrackScope scope = new TrackScope();
				// Each track counts frames in Loops. Once Loops reaches Speed + Height and Frames
				// is not empty, the head of Frames is removed unless the track is waiting.
				foreach (AnimationTrack effect in GameState.effects)
				{
					scope.track = effect;
					scope.track.Loops++;
					scope.track.Frame = 0;
					scope.track.Elapsed++;
					// For example, with Speed 10 and Height 5 the head is considered after 15
					// frames. If the head equals TotalLoops no wait check is made; otherwise the
					// track waits while any object's Id matches the head.
					if (scope.track.Loops >= scope.track.Speed + scope.track.Height && scope.track.Frames.Count > 0)
					{
						bool waiting = false;
						if (scope.track.Frames[0] != scope.track.TotalLoops)
						{
							// The delegate is built once and reused for every track. It reads
							// scope.track, which is reassigned at the top of each pass, so it
							// always tests the current track.
							if (isBlocking == null)
							{
								isBlocking = new Func<GameObject, bool>(scope.IsBlocking);
							}
							waiting = ListExtensions.Any(TileList, isBlocking);
						}
						// Popping the head resets Loops and copies the new head into TotalLoops.
						// That head then skips the wait check when its turn comes.
						if (!waiting)
						{
							scope.track.Frames.RemoveAt(0);
							scope.track.Loops = 0;
							if (scope.track.Frames.Count > 0)
							{
								scope.track.TotalLoops = scope.track.Frames[0];
							}
						}
					}
					// Elapsed counts up each frame and wraps to 0 on reaching Height. With Height
					// 0 it resets every frame.
					if (scope.track.Elapsed >= scope.track.Height)
					{
						scope.track.Elapsed = 0;
					}
				}
			}
			// Runs on every active frame, including the first-frame branch.
			GameState.CleanupSounds();
			// A value of -1337 means no switch is pending. Any other value is consumed here: the
			// scene switches only when the value is zero or above, and negative requests are
			// dropped.
			if (GameState.requestedSceneIndex != - 1337)
			{
				if (GameState.requestedSceneIndex >= 0)
				{
					GameState.SwitchScene(GameState.requestedSceneIndex);
				}
				GameState.requestedSceneIndex = - 1337;
			}
		}
	}
	public override void HandleInput(InputState input)
	{
		// Null input is rejected before any device is polled.
		if (input == null)
		{
			throw new ArgumentNullException(ResourceStrings.GetString(1092265041));
		}
		// Keyboard, mouse and gamepad states are refreshed here, and Update reads the F4 state
		// from KeyboardPoller.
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
			// With IsDirty false, the back buffer is not cleared before drawing.
			if (IsDirty)
			{
				ScreenManager().GraphicsDevice.Clear(new Color(CameraPosition.X / 255f, CameraPosition.Y / 255f, CameraPosition.Z / 255f));
			}
			GameState.nextScene = this;
			// Sorted by descending Priority, so higher-priority objects get their draw event
			// first. OrderBy keeps the existing order among objects with equal priority.
			TileList = TileList.OrderBy(obj => - obj.Priority).ToList();
			// With ShowHud set, each view slot whose IsScalable is set is drawn separately into
			// its own viewport. Otherwise the scene is drawn once with Timer at -1.
			if (ShowHud)
			{
				Func<GameObject, bool> isViewTarget = null;
				SlotScope scope = new SlotScope();
				scope.owner = this;
				scope.slotIndex = 0;
				while (scope.slotIndex < Particles.Length)
				{
					// Timer holds the index of the slot being drawn, so Particles[Timer] below is
					// this slot.
					Timer = scope.slotIndex;
					if (Particles[scope.slotIndex].IsScalable)
					{
						// A Layer of -1 means the view follows no object. Otherwise it follows the
						// first object, in priority order, whose Id equals Layer, if there is one.
						if (Particles[scope.slotIndex].Layer != - 1)
						{
							if (isViewTarget == null)
							{
								isViewTarget = new Func<GameObject, bool>(scope.IsViewTarget);
							}
							GameObject target = ListExtensions.Find(TileList, isViewTarget);
							if (target != null)
							{
								// On each axis the view is kept so the target stays at least
								// Origin units inside its edges. With Origin.X 32 and the target
								// at X 100, a left edge of 80 lies past 68. It snaps to 68 when
								// BaseSize.X is -1, and otherwise moves left by BaseSize.X.
								if (Particles[scope.slotIndex].Bounds.X > Math.Floor((double)target.X) - Particles[scope.slotIndex].Origin.X)
								{
									if (Particles[scope.slotIndex].BaseSize.X == - 1f)
									{
										Particles[scope.slotIndex].Bounds.X = Convert.ToInt32(Math.Floor((double)target.X) - Particles[scope.slotIndex].Origin.X);
									}
									else
									{
										Particles[scope.slotIndex].Bounds.X -= Convert.ToInt32(Particles[scope.slotIndex].BaseSize.X);
									}
								}
								// The right-hand test mirrors the left one. With Width 640,
								// Origin.X 32 and the target at X 700, a left edge below 92 is
								// raised to 92 or stepped right by BaseSize.X.
								if (Particles[scope.slotIndex].Bounds.X < Math.Floor((double)target.X) - Particles[scope.slotIndex].Bounds.Width + Particles[scope.slotIndex].Origin.X)
								{
									if (Particles[scope.slotIndex].BaseSize.X == - 1f)
									{
										Particles[scope.slotIndex].Bounds.X = Convert.ToInt32(Math.Floor((double)target.X) - Particles[scope.slotIndex].Bounds.Width + Particles[scope.slotIndex].Origin.X);
									}
									else
									{
										Particles[scope.slotIndex].Bounds.X += Convert.ToInt32(Particles[scope.slotIndex].BaseSize.X);
									}
								}
								if (Particles[scope.slotIndex].Bounds.Y > Math.Floor((double)target.Y) - Particles[scope.slotIndex].Origin.Y)
								{
									if (Particles[scope.slotIndex].BaseSize.Y == - 1f)
									{
										Particles[scope.slotIndex].Bounds.Y = Convert.ToInt32(Math.Floor((double)target.Y) - Particles[scope.slotIndex].Origin.Y);
									}
									else
									{
										Particles[scope.slotIndex].Bounds.Y -= Convert.ToInt32(Particles[scope.slotIndex].BaseSize.Y);
									}
								}
								if (Particles[scope.slotIndex].Bounds.Y < Math.Floor((double)target.Y) - Particles[scope.slotIndex].Bounds.Height + Particles[scope.slotIndex].Origin.Y)
								{
									if (Particles[scope.slotIndex].BaseSize.Y == - 1f)
									{
										Particles[scope.slotIndex].Bounds.Y = Convert.ToInt32(Math.Floor((double)target.Y) - Particles[scope.slotIndex].Bounds.Height + Particles[scope.slotIndex].Origin.Y);
									}
									else
									{
										Particles[scope.slotIndex].Bounds.Y += Convert.ToInt32(Particles[scope.slotIndex].BaseSize.Y);
									}
								}
							}
						}
						// Immediate sort mode draws in call order: sprite slots first, then each
						// object's draw event, then decals.
						SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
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
							GameState.DispatchEvent(Tiles[j], 8, - 1, false);
						}
						for (int k = 0; k < Decals.Count; k++)
						{
							Decals[k].DrawSprite();
						}
						SpriteBatch.End();
					}
					scope.slotIndex++;
				}
			}
			else
			{
				SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
				Timer = - 1;
				for (int i = 0; i < Sprites.Length; i++)
				{
					if (Sprites[i] != null)
					{
						Sprites[i].Draw();
					}
				}
				Tiles = TileList.ToArray();
				for (int i = 0; i < Tiles.Length; i++)
				{
					GameState.DispatchEvent(Tiles[i], 8, - 1, false);
				}
				for (int i = 0; i < Decals.Count; i++)
				{
					Decals[i].DrawSprite();
				}
				SpriteBatch.End();
			}
			// While the screen is transitioning, the back buffer is faded toward black by 255
			// minus Alpha().
			if (TransitionPosition() > 0f)
			{
				ScreenManager().FadeBackBufferToBlack(255 - Alpha());
			}
		}
	}
	private sealed partial class TrackScope
	{
		/// <summary>
		/// Assigned by Update before each track's wait check.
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
	private sealed partial class SlotScope
	{
		/// <summary>
		/// Advanced by Draw's slot loop, so IsViewTarget always compares against the slot currently
		/// being drawn.
		/// </summary>
		public int slotIndex;
		public GameScreen3 owner;
		/// <summary>
		/// The object the current view follows: its Id equals the view's Layer.
		/// </summary>
		public bool IsViewTarget(GameObject o)
		{
			return o.Id == owner.Particles[slotIndex].Layer;
		}
	}
}
#pragma warning restore 1591
