public sealed partial class GameScreen : Level
{
	/// <summary>
	/// Built on the screen manager's GraphicsDevice in LoadContent, and built again after each F4
	/// fullscreen toggle in Update.
	/// </summary>
	private PrimitiveBatch primitiveBatch;
	/// <summary>
	/// Shared by every instance. It is created on the first Draw and reused after that, so the sort
	/// in Draw does not allocate a new delegate each frame.
	/// </summary>
	private static System.Func<GameObject, int> sortKeySelector;
	public GameScreen()
	{
		// Both fades last 0.2 seconds. While a fade is under way, Draw darkens the back buffer by
		// the screen's transition alpha.
		this.SetTransitionOnTime(System.TimeSpan.FromSeconds(0.20000000298023224));
		this.SetTransitionOffTime(System.TimeSpan.FromSeconds(0.20000000298023224));
	}
	/// <summary>
	/// Takes in the objects queued in GameState.pendingDestroy. Only before the first active Update
	/// does it also set the scene's defaults. The back-buffer size and the elapsed-time reset
	/// happen on every load.
	/// </summary>
	public override void LoadContent()
	{
		base.LoadContent();
		this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);
		// Makes this the current scene and replaces slot 8 of Screens.Scenes. This throws if
		// Scenes holds fewer than 9 entries.
		GameState.currentScene = this;
		Screens.Scenes[8] = this;
		// Each queued object goes into TileList, which every event pass walks, and also into the
		// one typed list its Category picks. For example, Category 2 goes to Pickups and Category
		// 46 to Buttons. A Category outside 0–51 leaves the object only in TileList.
		for (int i = 0; i < GameState.pendingDestroy.Count; i++)
		{
			this.TileList.Add(GameState.pendingDestroy[i]);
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
		// The queue is emptied only after the loop, so each queued object is taken in once and a
		// later load finds nothing left to add.
		GameState.pendingDestroy.Clear();
		// IsPaused turns true at the end of the first active Update. A load after that keeps the
		// scene's current settings instead of resetting them.
		if (!this.IsPaused)
		{
			// Matches the slot this screen takes in Screens.Scenes.
			this.SceneIndex = 8;
			this.Title = string.Empty;
			this.Width = 1024;
			this.Height = 768;
			this.IsComplete = false;
			this.ShowHud = false;
			// With IsDirty set, Draw clears the screen each frame to a color made from
			// CameraPosition divided by 255. (0, 0, 0) gives black, and (255, 128, 0) would give
			// full red, about half green and no blue.
			this.IsDirty = true;
			this.CameraPosition = new Microsoft.Xna.Framework.Vector3(0f, 0f, 0f);
			// Read a few lines below to set the window's frame time.
			this.FrameRate = 60;
			// All eight view slots start with identical settings. Draw reads them only when
			// ShowHud is true, and it skips any slot whose IsScalable is false.
			this.Particles[0] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			this.Particles[1] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			this.Particles[2] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			this.Particles[3] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			this.Particles[4] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			this.Particles[5] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			this.Particles[6] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			this.Particles[7] = new ViewportState(false, 0, 0, 640, 480, new Microsoft.Xna.Framework.Rectangle(0, 0, 640, 480), -1, new Microsoft.Xna.Framework.Vector2(32f, 32f), new Microsoft.Xna.Framework.Vector2(-1f, -1f));
			// All eight sprite slots start identical. Update calls Update on every slot without a
			// null check, while Draw skips null slots.
			this.Sprites[0] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			this.Sprites[1] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			this.Sprites[2] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			this.Sprites[3] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			this.Sprites[4] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			this.Sprites[5] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			this.Sprites[6] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			this.Sprites[7] = new SpriteSpecWithSpeed(-1, ResourceStrings.GetString(1092266009), null, false, false, true, true, 0, 0, false, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Microsoft.Xna.Framework.Vector2(0f, 0f));
			GameUtilities.SpawnObject(0f, 0f, 50, 100074);
			// One frame every 1/FrameRate seconds, so 60 gives about 16.7 ms.
			GameState.Window.TargetElapsedTime = System.TimeSpan.FromSeconds(1.0 / (double)this.FrameRate);
		}
		GameState.ApplyBackBufferSize();
		// Resets the game clock so the time spent loading is not counted as one long frame.
		this.ScreenManager().Game.ResetElapsedTime();
	}
	public override void UnloadContent()
	{
		this.Content.Unload();
	}
	/// <summary>
	/// Does work only while the screen is active. The first active call sends the start-up events.
	/// Later calls send events in a fixed order, move objects, advance animation tracks and store a
	/// snapshot of each object. A requested scene switch is carried out last.
	/// </summary>
	public override void Update(Microsoft.Xna.Framework.GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
	{
		base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
		if (!this.IsActive())
		{
			return;
		}
		// The toggle can change the device, so the primitive batch is rebuilt on the one the
		// screen manager now holds.
		if (KeyboardPoller.F4KeyPressed)
		{
			GameState.Window.Graphics.ToggleFullScreen();
			this.primitiveBatch = new PrimitiveBatch(this.ScreenManager().GraphicsDevice);
		}
		// The start-up pass sends event 0 and sets IsMoving on every object, sends 7/2 once per
		// GameState, then sends 7/4. Setting IsPaused at the end sends every later frame to the
		// else branch and lets Draw start drawing.
		if (!this.IsPaused)
		{
			this.IsLoaded = true;
			// TileList is copied to Tiles before each pass, so a handler may add or remove objects
			// without breaking the loop. Each pass sees the list as it stood when the pass began.
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 0, -1, false);
				this.Tiles[j].IsMoving = true;
			}
			// GameState.isPaused is static and outlives this scene, so the 7/2 pass runs only
			// until that flag is set, not once per load.
			if (!GameState.isPaused)
			{
				this.Tiles = this.TileList.ToArray();
				for (int j = 0; j < this.Tiles.Length; j++)
				{
					GameState.DispatchEvent(this.Tiles[j], 7, 2, false);
				}
				GameState.isPaused = true;
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 7, 4, false);
			}
			this.IsPaused = true;
		}
		else
		{
			// These passes run in this order every frame: 3/1, 2, 5, 9, 10, 6, 3/0. Each pass sees
			// what the earlier ones changed, so reordering them changes behaviour.
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 3, 1, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 2, -1, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 5, -1, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 9, -1, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 10, -1, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 6, -1, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 3, 0, false);
			}
			// This loop walks TileList itself, not a copy, so nothing in it may add objects to
			// TileList or remove them.
			foreach (GameObject current in this.TileList)
			{
				// Objects with a MovePath follow its Children as waypoints. All other objects move
				// by their own velocity vector.
				if (current.MovePath != null)
				{
					// PathIndex equal to the waypoint count means the path is finished, and the
					// object stops. The step is PathOffset × Z / 100: PathOffset 4 with Z 50
					// moves 2 units per frame. Distance is measured from 16 units right of and
					// below X,Y.
					if (current.PathOffset > 0.0 && current.PathIndex != current.MovePath.Children.Count)
					{
						// The angle is kept in degrees, and 0.0174532… is π/180 to convert it for
						// Cos and Sin. Sine is negated because screen Y grows downward.
						current.SetAngle((float)GameUtilities.AngleBetween(current.X + 16f, current.Y + 16f, current.MovePath.Children[current.PathIndex].X, current.MovePath.Children[current.PathIndex].Y));
						current.X += (float)(System.Math.Cos(0.017453292519943295 * (double)current.GetAngle()) * (current.PathOffset * (current.MovePath.Children[current.PathIndex].Z / 100.0)));
						current.Y += (float)(-(System.Math.Sin(0.017453292519943295 * (double)current.GetAngle()) * (current.PathOffset * (current.MovePath.Children[current.PathIndex].Z / 100.0))));
						float distance = GameUtilities.DistanceBetween(current.X + 16f, current.Y + 16f, current.MovePath.Children[current.PathIndex].X, current.MovePath.Children[current.PathIndex].Y);
						if ((double)distance <= current.PathOffset * (current.MovePath.Children[current.PathIndex].Z / 100.0))
						{
							// Only the last waypoint snaps the object so that its center sits
							// exactly on the point. Earlier waypoints keep any overshoot.
							if (current.PathIndex == current.MovePath.Children.Count - 1)
							{
								current.X = (float)(current.MovePath.Children[current.PathIndex].X - 16);
								current.Y = (float)(current.MovePath.Children[current.PathIndex].Y - 16);
								current.PathIndex++;
							}
							else
							{
								current.PathIndex++;
							}
						}
					}
					// Position mirrors X and Y, and it is written whether or not the object moved
					// this frame.
					current.Position.X = current.X;
					current.Position.Y = current.Y;
				}
				else
				{
					// ScrollY is a thrust added to the velocity each frame along StartAngle, in
					// degrees. ScrollX acts as friction that takes 3 × ScrollX off each axis,
					// toward zero.
					if (current.ScrollY != 0f)
					{
						current.SetVectorX(current.GetVectorX() + (float)(System.Math.Cos(0.017453292519943295 * (double)current.StartAngle) * (double)current.ScrollY));
						current.SetVectorY(current.GetVectorY() + (float)(-(System.Math.Sin(0.017453292519943295 * (double)current.StartAngle) * (double)current.ScrollY)));
					}
					if (current.GetVectorX() != 0f && current.ScrollX != 0f)
					{
						if (current.GetVectorX() > 0f)
						{
							// The clamp at zero keeps friction from reversing the motion. VectorX
							// 5 with ScrollX 1 becomes 2, then −1, which is clamped to 0.
							current.SetVectorX(current.GetVectorX() - (float)current.ScrollX * 3f);
							if (current.GetVectorX() < 0f)
							{
								current.SetVectorX(0f);
							}
						}
						else if (current.GetVectorX() < 0f)
						{
							current.SetVectorX(current.GetVectorX() + (float)current.ScrollX * 3f);
							if (current.GetVectorX() > 0f)
							{
								current.SetVectorX(0f);
							}
						}
					}
					// The Y axis is slowed on its own, so an object moving diagonally can stop on
					// one axis before the other.
					if (current.GetVectorY() != 0f && current.ScrollX != 0f)
					{
						if (current.GetVectorY() > 0f)
						{
							current.SetVectorY(current.GetVectorY() - (float)current.ScrollX * 3f);
							if (current.GetVectorY() < 0f)
							{
								current.SetVectorY(0f);
							}
						}
						else if (current.GetVectorY() < 0f)
						{
							current.SetVectorY(current.GetVectorY() + (float)current.ScrollX * 3f);
							if (current.GetVectorY() > 0f)
							{
								current.SetVectorY(0f);
							}
						}
					}
					current.X += current.GetVectorX();
					current.Y += current.GetVectorY();
					current.Position.X = current.X;
					current.Position.Y = current.Y;
				}
			}
			// Every slot in Sprites must be non-null here.
			foreach (SpriteSpecWithSpeed sprite in this.Sprites)
			{
				sprite.Update();
			}
			// Passes 7/0, 7/1 and 4 run after movement, so they see the new positions.
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 7, 0, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 7, 1, false);
			}
			this.Tiles = this.TileList.ToArray();
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 4, -1, false);
			}
			this.Tiles = this.TileList.ToArray();
			// After event 3/2, each object's scale, frame, position and heading are copied into
			// MinSpeed, MaxSpeed, Acceleration, Deceleration, TurnRate and Range. Both flags are
			// then cleared before the next frame.
			for (int j = 0; j < this.Tiles.Length; j++)
			{
				GameState.DispatchEvent(this.Tiles[j], 3, 2, false);
				this.Tiles[j].MinSpeed = this.Tiles[j].ScaleX;
				this.Tiles[j].MaxSpeed = this.Tiles[j].ScaleY;
				this.Tiles[j].Acceleration = this.Tiles[j].GetFrameOrDefault();
				this.Tiles[j].Deceleration = this.Tiles[j].Position.X;
				this.Tiles[j].TurnRate = this.Tiles[j].Position.Y;
				this.Tiles[j].Range = this.Tiles[j].GetHeading();
				this.Tiles[j].SetSnapshotTaken(false);
				this.Tiles[j].SetBackup(false);
			}
			// Each track counts frames in Loops. When Loops reaches Speed + Height, the head of
			// Frames is dropped and the new head is stored in TotalLoops. For example, Speed 3
			// with Height 2 drops a head every 5 frames unless it is blocked.
			using (System.Collections.Generic.List<AnimationTrack>.Enumerator enumerator = GameState.effects.GetEnumerator())
			{
				// One capture object and one predicate serve all tracks. The predicate reads
				// capture.currentEntry, which is set to each track in turn.
				System.Func<GameObject, bool> predicate = null;
				GameScreen.SegmentCapture capture = new GameScreen.SegmentCapture();
				while (enumerator.MoveNext())
				{
					capture.currentEntry = enumerator.Current;
					capture.currentEntry.Loops++;
					capture.currentEntry.Frame = 0;
					capture.currentEntry.Elapsed++;
					if (capture.currentEntry.Loops >= capture.currentEntry.Speed + capture.currentEntry.Height && capture.currentEntry.Frames.Count > 0)
					{
						bool blocked = false;
						// A head equal to TotalLoops is dropped without the check. Any other head
						// waits while some object in TileList has an Id equal to it.
						if (capture.currentEntry.Frames[0] != capture.currentEntry.TotalLoops)
						{
							if (predicate == null)
							{
								predicate = new System.Func<GameObject, bool>(capture.IsBlocking);
							}
							blocked = ListExtensions.Any<GameObject>(this.TileList, predicate);
						}
						if (!blocked)
						{
							// Loops restarts only when a head is actually dropped, so a blocked
							// track tries again on every following frame.
							capture.currentEntry.Frames.RemoveAt(0);
							capture.currentEntry.Loops = 0;
							if (capture.currentEntry.Frames.Count > 0)
							{
								capture.currentEntry.TotalLoops = capture.currentEntry.Frames[0];
							}
						}
					}
					// Elapsed counts up from 1 to Height, then wraps to 0. With Height 2 it reads
					// 1, 0, 1, 0.
					if (capture.currentEntry.Elapsed >= capture.currentEntry.Height)
					{
						capture.currentEntry.Elapsed = 0;
					}
				}
			}
		}
		// Sounds are cleaned up on every active frame, whether or not the start-up pass ran.
		GameState.CleanupSounds();
		// requestedSceneIndex holds the scene asked for, and -1337 means no request. Negative requests are
		// dropped. Resetting the value makes each switch happen once.
		if (GameState.requestedSceneIndex != -1337)
		{
			if (GameState.requestedSceneIndex >= 0)
			{
				GameState.SwitchScene(GameState.requestedSceneIndex);
			}
			GameState.requestedSceneIndex = -1337;
		}
	}
	/// <summary>
	/// Throws ArgumentNullException on null input. Otherwise it refreshes keyboard, mouse and
	/// gamepad state, which Update then reads, for example the F4 key.
	/// </summary>
	public override void HandleInput(InputState input)
	{
		if (input == null)
		{
			throw new System.ArgumentNullException(ResourceStrings.GetString(1092265041));
		}
		KeyboardPoller.PollKeys();
		MouseInput.Update();
		GamePadInput.LoadStates(input);
	}
	/// <summary>
	/// Draws nothing until the first active Update has set IsPaused. It sorts the objects, then
	/// draws them either once per enabled view slot when ShowHud is set, or once to the whole
	/// screen.
	/// </summary>
	public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
	{
		if (!this.IsPaused)
		{
			return;
		}
		GameState.Window.postProcess.BeginDraw();
		GameState.UpdateFps(gameTime);
		// MonoGame's SDL window cannot take an empty title, so a blank one is shown as a space.
		GameState.Window.Window.Title = this.Title == string.Empty ? " " : this.Title;
		if (this.IsDirty)
		{
			Microsoft.Xna.Framework.Color color = new Microsoft.Xna.Framework.Color(this.CameraPosition.X / 255f, this.CameraPosition.Y / 255f, this.CameraPosition.Z / 255f);
			this.ScreenManager().GraphicsDevice.Clear(color);
		}
		// Set before any draw event, so handlers that read GameState.nextScene see this screen.
		GameState.nextScene = this;
		if (GameScreen.sortKeySelector == null)
		{
			GameScreen.sortKeySelector = new System.Func<GameObject, int>(GameScreen.GetSortKey);
		}
		// Sorting by −Priority puts the highest Priority first, so it is drawn first and lies
		// under the objects drawn after it. Priorities 1, 5, 3 become 5, 3, 1. OrderBy is stable,
		// so equal priorities keep their order. The list is replaced, not sorted in place.
		this.TileList = System.Linq.Enumerable.ToList<GameObject>(System.Linq.Enumerable.OrderBy<GameObject, int>(this.TileList, GameScreen.sortKeySelector));
		if (this.ShowHud)
		{
			System.Func<GameObject, bool> predicate = null;
			GameScreen.LayoutCapture capture = new GameScreen.LayoutCapture();
			capture.owner = this;
			capture.slotIndex = 0;
			// capture.slotIndex is the loop counter, so IsViewTarget always checks the slot being
			// drawn. Timer carries the same index so that draw handlers can tell which view they
			// are in.
			while (capture.slotIndex < this.Particles.Length)
			{
				this.Timer = capture.slotIndex;
				if (this.Particles[capture.slotIndex].IsScalable)
				{
					// Layer −1 means the view does not follow anything. Any other Layer is the Id
					// of the object the view follows.
					if (this.Particles[capture.slotIndex].Layer != -1)
					{
						if (predicate == null)
						{
							predicate = new System.Func<GameObject, bool>(capture.IsViewTarget);
						}
						GameObject target = ListExtensions.Find<GameObject>(this.TileList, predicate);
						if (target != null)
						{
							// If the target is within Origin.X of the left edge, the view moves
							// left. BaseSize.X −1 snaps it; any other value scrolls it by
							// BaseSize.X per frame. With Bounds.X 100, target.X 120.7 and Origin.X
							// 32 the limit is 88, so a snapping view moves to 88.
							if ((double)this.Particles[capture.slotIndex].Bounds.X > System.Math.Floor((double)target.X) - (double)this.Particles[capture.slotIndex].Origin.X)
							{
								if (this.Particles[capture.slotIndex].BaseSize.X == -1f)
								{
									this.Particles[capture.slotIndex].Bounds.X = System.Convert.ToInt32(System.Math.Floor((double)target.X) - (double)this.Particles[capture.slotIndex].Origin.X);
								}
								else
								{
									this.Particles[capture.slotIndex].Bounds.X -= System.Convert.ToInt32(this.Particles[capture.slotIndex].BaseSize.X);
								}
							}
							// The right edge mirrors this. With Width 640, target.X 700 and
							// Origin.X 32 the limit is 92, so a Bounds.X of 50 moves right.
							if ((double)this.Particles[capture.slotIndex].Bounds.X < System.Math.Floor((double)target.X) - (double)this.Particles[capture.slotIndex].Bounds.Width + (double)this.Particles[capture.slotIndex].Origin.X)
							{
								if (this.Particles[capture.slotIndex].BaseSize.X == -1f)
								{
									this.Particles[capture.slotIndex].Bounds.X = System.Convert.ToInt32(System.Math.Floor((double)target.X) - (double)this.Particles[capture.slotIndex].Bounds.Width + (double)this.Particles[capture.slotIndex].Origin.X);
								}
								else
								{
									this.Particles[capture.slotIndex].Bounds.X += System.Convert.ToInt32(this.Particles[capture.slotIndex].BaseSize.X);
								}
							}
							// The top and bottom edges follow the same rules, using Height,
							// Origin.Y and BaseSize.Y.
							if ((double)this.Particles[capture.slotIndex].Bounds.Y > System.Math.Floor((double)target.Y) - (double)this.Particles[capture.slotIndex].Origin.Y)
							{
								if (this.Particles[capture.slotIndex].BaseSize.Y == -1f)
								{
									this.Particles[capture.slotIndex].Bounds.Y = System.Convert.ToInt32(System.Math.Floor((double)target.Y) - (double)this.Particles[capture.slotIndex].Origin.Y);
								}
								else
								{
									this.Particles[capture.slotIndex].Bounds.Y -= System.Convert.ToInt32(this.Particles[capture.slotIndex].BaseSize.Y);
								}
							}
							if ((double)this.Particles[capture.slotIndex].Bounds.Y < System.Math.Floor((double)target.Y) - (double)this.Particles[capture.slotIndex].Bounds.Height + (double)this.Particles[capture.slotIndex].Origin.Y)
							{
								if (this.Particles[capture.slotIndex].BaseSize.Y == -1f)
								{
									this.Particles[capture.slotIndex].Bounds.Y = System.Convert.ToInt32(System.Math.Floor((double)target.Y) - (double)this.Particles[capture.slotIndex].Bounds.Height + (double)this.Particles[capture.slotIndex].Origin.Y);
								}
								else
								{
									this.Particles[capture.slotIndex].Bounds.Y += System.Convert.ToInt32(this.Particles[capture.slotIndex].BaseSize.Y);
								}
							}
						}
					}
					// Each enabled view gets its own batch and draws through that slot's Viewport,
					// so every view shows the same objects in its own region of the screen.
					this.SpriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
					this.ScreenManager().GraphicsDevice.Viewport = this.Particles[this.Timer].Viewport;
					for (int j = 0; j < this.Sprites.Length; j++)
					{
						if (this.Sprites[j] != null)
						{
							this.Sprites[j].Draw();
						}
					}
					this.Tiles = this.TileList.ToArray();
					for (int j = 0; j < this.Tiles.Length; j++)
					{
						GameState.DispatchEvent(this.Tiles[j], 8, -1, false);
					}
					// In Immediate mode items appear in call order, so decals end up above the
					// sprites and objects.
					for (int j = 0; j < this.Decals.Count; j++)
					{
						this.Decals[j].DrawSprite();
					}
					this.SpriteBatch.End();
				}
				capture.slotIndex++;
			}
		}
		else
		{
			this.SpriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
			// A Timer of −1 tells draw handlers that no view slot is in use.
			this.Timer = -1;
			for (int i = 0; i < this.Sprites.Length; i++)
			{
				if (this.Sprites[i] != null)
				{
					this.Sprites[i].Draw();
				}
			}
			this.Tiles = this.TileList.ToArray();
			for (int i = 0; i < this.Tiles.Length; i++)
			{
				GameState.DispatchEvent(this.Tiles[i], 8, -1, false);
			}
			for (int i = 0; i < this.Decals.Count; i++)
			{
				this.Decals[i].DrawSprite();
			}
			this.SpriteBatch.End();
		}
		// During a fade the back buffer is darkened by 255 minus the screen's alpha.
		if (this.TransitionPosition() > 0f)
		{
			this.ScreenManager().FadeBackBufferToBlack(255 - this.Alpha());
		}
	}
	/// <summary>
	/// Negated so that an ascending sort gives descending Priority.
	/// </summary>
	private static int GetSortKey(GameObject item)
	{
		return -item.Priority;
	}
	private sealed partial class SegmentCapture
	{
		/// <summary>
		/// The track being checked. Update sets it before each call to IsBlocking.
		/// </summary>
		public AnimationTrack currentEntry;
		/// <summary>
		/// The track waits while an object's Id equals the head of its Frames.
		/// </summary>
		public bool IsBlocking(GameObject o)
		{
			// Frames must be non-empty here, and Update checks Count > 0 before the call.
			return o.Id == this.currentEntry.Frames[0];
		}
	}
	private sealed partial class LayoutCapture
	{
		/// <summary>
		/// The view slot being drawn, advanced by the loop in Draw.
		/// </summary>
		public int slotIndex;
		/// <summary>
		/// Lets the predicate reach this screen's Particles.
		/// </summary>
		public GameScreen owner;
		/// <summary>
		/// The object the current view follows: its Id equals the view's Layer.
		/// </summary>
		public bool IsViewTarget(GameObject o)
		{
			// Find returns the first object in TileList whose Id matches, so the earliest match in
			// sort order is the one followed.
			return o.Id == this.owner.Particles[this.slotIndex].Layer;
		}
	}
}
