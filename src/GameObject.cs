/*
 * Models an object in a game scene. It covers the sprite frame and its animation, a drawing
 * heading, and a motion vector that is kept in step with an angle and a speed. It can store
 * snapshot and backup copies of its placement, and it can query the current scene's object lists.
 * SetAngle and SetSpeed rebuild vectorX and vectorY, while SetVectorX and SetVectorY rebuild angle
 * and speed, so either form can be written. Scene queries walk GameState.currentScene.TileList, or
 * the per-category list picked by Category, and use Collision for overlap, point and bounds tests.
 * TryMoveTo only probes a position, and TryPathTo builds single steps on it, while virtual hooks
 * let derived types react to creation, removal and animation wrap.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

public class GameObject
{
	/// <summary>
	/// Returns the raw frame index and ignores frameOverride; -1 means the object has no sprite.
	/// </summary>
	public int GetFrame()
	{
		return frame;
	}

	/// <summary>
	/// Resets FrameTimer so the new sprite starts at sub-image 0, since DrawAnimated floors
	/// FrameTimer to pick the sub-image.
	/// </summary>
	public void SetFrame(int value)
	{
		frame = value;
		FrameTimer = 0f;
	}

	public float GetHeading()
	{
		return heading;
	}

	/// <summary>
	/// Wraps into 0..360 inclusive: 450 becomes 90, and -90 becomes -90 % 360 + 360 = 270. Both
	/// exactly 360 and exactly -360 end as 360, because 360 is not above 360 and -360 % 360 is 0.
	/// </summary>
	public void SetHeading(float value)
	{
		if (value > 360f)
		{
			heading = value % 360f;
			return;
		}
		if (value < 0f)
		{
			heading = value % 360f + 360f;
			return;
		}
		heading = value;
	}

	/// <summary>
	/// Returns frameOverride unless it holds -1, in which case it falls back to frame. Snapshots,
	/// backups and GetAltSpriteFrame use this value, while GetSpriteFrame and DrawAnimated use
	/// frame itself.
	/// </summary>
	public int GetFrameOrDefault()
	{
		if (frameOverride == -1)
		{
			return GetFrame();
		}
		return frameOverride;
	}

	public void SetFrameOverride(int value)
	{
		frameOverride = value;
	}

	/// <summary>
	/// A frame of -1 yields null; any other value indexes SpriteLibrary.Sprites directly, so it
	/// must be a valid index there.
	/// </summary>
	public SpriteEntry GetSpriteFrame()
	{
		if (GetFrame() != -1)
		{
			return SpriteLibrary.Sprites[GetFrame()];
		}
		return null;
	}

	public void SetSpriteFrame(SpriteEntry value)
	{
	}

	/// <summary>
	/// Same lookup as GetSpriteFrame but through GetFrameOrDefault, so an override picks the
	/// sprite.
	/// </summary>
	public SpriteEntry GetAltSpriteFrame()
	{
		if (GetFrameOrDefault() != -1)
		{
			return SpriteLibrary.Sprites[GetFrameOrDefault()];
		}
		return null;
	}

	public void SetAltSpriteFrame(SpriteEntry value)
	{
	}

	public float GetAngle()
	{
		return angle;
	}

	/// <summary>
	/// Wraps the angle the same way SetHeading does, then rebuilds the vector from it and the
	/// current speed.
	/// </summary>
	public void SetAngle(float value)
	{
		if (value > 360f)
		{
			angle = value % 360f;
		}
		else if (value < 0f)
		{
			angle = value % 360f + 360f;
		}
		else
		{
			angle = value;
		}
		// 0.017453292519943295 is pi/180, turning degrees into radians. vectorY is negated so that
		// 90 degrees points toward smaller Y: angle 90 with speed 2 gives vectorX about 0 and
		// vectorY -2.
		vectorX = (float)(Math.Cos(0.017453292519943295 * angle) * speed);
		vectorY = -(float)(Math.Sin(0.017453292519943295 * angle) * speed);
	}

	public float GetVectorX()
	{
		return vectorX;
	}

	/// <summary>
	/// Stores the new component, then rebuilds angle and speed from the pair so the polar and
	/// component forms agree. Example: vectorX 3 with vectorY -4 gives an angle of about 53.13
	/// degrees and a speed of 5.
	/// </summary>
	public void SetVectorX(float value)
	{
		vectorX = value;
		// 57.29577951308232 is 180/pi. Atan2 gives -180..180, and a negative result goes to the
		// else branch, which maps it into 180..360. For vectorX 0 and vectorY 3, atan2(-3, 0) is
		// -90, so the angle becomes 180 + 90 = 270.
		if (57.29577951308232 * Math.Atan2(-vectorY, vectorX) >= 0.0)
		{
			angle = (float)(57.29577951308232 * Math.Atan2(-vectorY, vectorX));
		}
		else
		{
			angle = 180f + (float)(57.29577951308232 * Math.Atan2(vectorY, -vectorX));
		}
		// Speed is the absolute dot product of the vector with the unit vector for the new angle,
		// which equals the vector's length. For (3, -4) the unit vector is (0.6, -0.8) and the dot
		// product is 1.8 + 3.2 = 5.
		float unitX = (float)Math.Cos(0.017453292519943295 * angle);
		float unitY = (float)(-Math.Sin(0.017453292519943295 * angle));
		speed = (float)Math.Abs((double)(unitX * vectorX + unitY * vectorY));
	}

	public float GetVectorY()
	{
		return vectorY;
	}

	/// <summary>
	/// Mirror of SetVectorX for the Y component, with the same rebuild of angle and speed.
	/// </summary>
	public void SetVectorY(float value)
	{
		vectorY = value;
		if (57.29577951308232 * Math.Atan2(-vectorY, vectorX) >= 0.0)
		{
			angle = (float)(57.29577951308232 * Math.Atan2(-vectorY, vectorX));
		}
		else
		{
			angle = 180f + (float)(57.29577951308232 * Math.Atan2(vectorY, -vectorX));
		}
		float unitX = (float)Math.Cos(0.017453292519943295 * angle);
		float unitY = (float)(-Math.Sin(0.017453292519943295 * angle));
		speed = (float)Math.Abs((double)(unitX * vectorX + unitY * vectorY));
	}

	public float GetSpeed()
	{
		return speed;
	}

	/// <summary>
	/// Keeps the angle and rebuilds both components from it, so SetSpeed(0) zeroes the vector
	/// whatever the angle is.
	/// </summary>
	public void SetSpeed(float value)
	{
		speed = value;
		vectorX = (float)(Math.Cos(0.017453292519943295 * angle) * speed);
		vectorY = -(float)(Math.Sin(0.017453292519943295 * angle) * speed);
	}

	/// <summary>
	/// Returns the plain sum of the two components, not the vector's length: (3, -4) gives -1.
	/// </summary>
	public float GetCombinedVector()
	{
		return vectorX + vectorY;
	}

	/// <summary>
	/// This accessor and the four below dereference GetSpriteFrame, so frame must be other than -1.
	/// The frame count is the sprite's Layer, the same value at which DrawAnimated wraps
	/// FrameTimer.
	/// </summary>
	public int GetFrameCount()
	{
		return GetSpriteFrame().Layer;
	}

	public int GetSpriteColumn()
	{
		return GetSpriteFrame().Columns;
	}

	public int GetSpriteRow()
	{
		return GetSpriteFrame().Rows;
	}

	public int GetSpriteOriginX()
	{
		return Convert.ToInt32(GetSpriteFrame().Position.X);
	}

	public int GetSpriteOriginY()
	{
		return Convert.ToInt32(GetSpriteFrame().Position.Y);
	}

	public bool IsSnapshotTaken()
	{
		return snapshotTaken;
	}

	/// <summary>
	/// Passing true copies scale, GetFrameOrDefault, X, Y and heading into the snapshot fields
	/// before raising the flag. Passing false only lowers the flag and leaves the stored values in
	/// place.
	/// </summary>
	public void SetSnapshotTaken(bool value)
	{
		if (value)
		{
			snapshotScaleX = ScaleX;
			snapshotScaleY = ScaleY;
			snapshotFrame = GetFrameOrDefault();
			snapshotX = X;
			snapshotY = Y;
			snapshotHeading = GetHeading();
		}
		snapshotTaken = value;
	}

	public bool HasBackup()
	{
		return backupTaken;
	}

	/// <summary>
	/// Same pattern as SetSnapshotTaken but with its own fields, so a snapshot and a backup can
	/// hold different moments.
	/// </summary>
	public void SetBackup(bool value)
	{
		if (value)
		{
			backupScaleX = ScaleX;
			backupScaleY = ScaleY;
			backupFrame = GetFrameOrDefault();
			backupX = X;
			backupY = Y;
			backupHeading = GetHeading();
		}
		backupTaken = value;
	}

	public bool HasMoved()
	{
		return Bounds == Rectangle.Empty || (!IsSnapshotTaken() && (ScaleX != snapshotScaleX || ScaleY != snapshotScaleY || GetFrameOrDefault() != snapshotFrame || X != snapshotX || Y != snapshotY || GetHeading() != snapshotHeading));
	}

	public void OnSnapshotChanged(bool value)
	{
	}

	public bool HasMovedSinceBackup()
	{
		return !HasBackup() && (ScaleX != backupScaleX || ScaleY != backupScaleY || GetFrameOrDefault() != backupFrame || X != backupX || Y != backupY || GetHeading() != backupHeading);
	}

	public void OnBackupChanged(bool value)
	{
	}

	/// <summary>
	/// Advances GameState.nextInstanceId and takes the new value as Id. OnCreated runs last, so overrides see
	/// Position and Id. Because it is a virtual call from a constructor, a derived constructor's
	/// body has not run yet.
	/// </summary>
	public GameObject(Vector2 position)
	{
		Position = position;
		GameState.nextInstanceId++;
		Id = GameState.nextInstanceId;
		this.OnCreated();
	}

	/// <summary>
	/// Still advances GameState.nextInstanceId, but keeps the given id, so two objects can share an Id.
	/// </summary>
	public GameObject(Vector2 position, int id)
	{
		Position = position;
		GameState.nextInstanceId++;
		Id = id;
		this.OnCreated();
	}

	/// <summary>
	/// OnRemoved runs first, while the object is still in every list. Then it is removed from TileList
	/// and from the list for its Category. "this as T" yields null when the runtime type differs,
	/// and List.Remove then finds nothing, so Category must match the type. Several categories are
	/// also removed from Cannons. Categories outside 0..51 are removed from TileList only.
	/// </summary>
	public void RemoveFromWorld()
	{
		this.OnRemoved(-1, false);
		GameState.currentScene.TileList.Remove(this);
		// Only the Category value picks the list, so an object held in a list that does not match
		// its Category stays there.
		switch (Category)
		{
		case 0:
			GameState.currentScene.Bullets.Remove(this as FrameOverlay);
			return;
		case 1:
			GameState.currentScene.Enemies.Remove(this as MainMenuScreen);
			return;
		case 2:
			GameState.currentScene.Pickups.Remove(this as PuzzleScreen);
			return;
		case 3:
			GameState.currentScene.Doors.Remove(this as OptionsScreen);
			return;
		case 4:
			GameState.currentScene.Switches.Remove(this as HighScoreScreen);
			return;
		case 5:
			GameState.currentScene.Platforms.Remove(this as ScoreHistoryScreen);
			return;
		case 6:
			GameState.currentScene.Ladders.Remove(this as Actor);
			return;
		case 7:
			GameState.currentScene.Spawners.Remove(this as OptionsMenu);
			return;
		case 8:
			GameState.currentScene.Triggers.Remove(this as RicochetSpawner);
			// Category 8 also removes from Sounds, the list that category 11 uses; that removal
			// finds the object only if it is a Bouncer.
			GameState.currentScene.Sounds.Remove(this as Bouncer);
			return;
		case 9:
			GameState.currentScene.Projectiles.Remove(this as HomingChaser);
			return;
		case 10:
			GameState.currentScene.Walls.Remove(this as FadingEffect);
			return;
		case 11:
			GameState.currentScene.Sounds.Remove(this as Bouncer);
			return;
		case 12:
			GameState.currentScene.Emitters.Remove(this as ValueReadout);
			return;
		case 13:
			GameState.currentScene.Checkpoints.Remove(this as LinkedSlider);
			return;
		case 14:
			GameState.currentScene.Hazards.Remove(this as ToggleButton);
			return;
		case 15:
			GameState.currentScene.Signs.Remove(this as ProgressGate);
			// Category 15 and categories 19 through 47, except 35, are also removed from Cannons,
			// which is category 18's own list. For this second removal the object must also be a
			// MenuButton2.
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 16:
			GameState.currentScene.Bonuses.Remove(this as CenteredSprite);
			return;
		case 17:
			GameState.currentScene.Portals.Remove(this as PendingSlot);
			return;
		case 18:
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 19:
			GameState.currentScene.Bridges.Remove(this as PlayerUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 20:
			GameState.currentScene.Ropes.Remove(this as PulseUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 21:
			GameState.currentScene.Crates.Remove(this as CenteredButton);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 22:
			GameState.currentScene.Springs.Remove(this as CenteredPanel);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 23:
			GameState.currentScene.Turrets.Remove(this as SpikeUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 24:
			GameState.currentScene.Lights.Remove(this as TrapUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 25:
			GameState.currentScene.Cameras.Remove(this as TimedTrapUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 26:
			GameState.currentScene.Animations.Remove(this as ActionButton);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 27:
			GameState.currentScene.Effects.Remove(this as StartButton);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 28:
			GameState.currentScene.Props.Remove(this as ShieldUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 29:
			GameState.currentScene.Zones.Remove(this as ActorSprite);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 30:
			GameState.currentScene.Barriers.Remove(this as ChainedUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 31:
			GameState.currentScene.Rails.Remove(this as SwitchUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 32:
			GameState.currentScene.Fans.Remove(this as HoldUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 33:
			GameState.currentScene.Mirrors.Remove(this as RelayUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 34:
			GameState.currentScene.Anchors.Remove(this as BurstUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 35:
			GameState.currentScene.Beacons.Remove(this as PanelControl);
			return;
		case 36:
			GameState.currentScene.Shields.Remove(this as StatSliderTwo);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 37:
			GameState.currentScene.Wires.Remove(this as StatSliderThree);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 38:
			GameState.currentScene.Tokens.Remove(this as StatSliderFive);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 39:
			GameState.currentScene.Gates.Remove(this as FirstOptionButton);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 40:
			GameState.currentScene.Levers.Remove(this as SecondOptionButton);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 41:
			GameState.currentScene.Pipes.Remove(this as StatSliderOne);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 42:
			GameState.currentScene.Ramps.Remove(this as StatSliderFour);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 43:
			GameState.currentScene.Stairs.Remove(this as StatSliderSix);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 44:
			GameState.currentScene.Markers.Remove(this as LeadGuardUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 45:
			GameState.currentScene.Platformers.Remove(this as ConfirmButton);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 46:
			GameState.currentScene.Buttons.Remove(this as MenuButton);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 47:
			GameState.currentScene.Keys.Remove(this as GlowUnit);
			GameState.currentScene.Cannons.Remove(this as MenuButton2);
			return;
		case 48:
			GameState.currentScene.Vents.Remove(this as DriftingOrb);
			return;
		case 49:
			GameState.currentScene.Chains.Remove(this as FadeOutSprite);
			return;
		case 50:
			GameState.currentScene.Weights.Remove(this as ScrollingCredits);
			return;
		case 51:
			GameState.currentScene.Nets.Remove(this as TimedPickup);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Reverses one or both velocity components while the position lies inside the parent's sprite
	/// span, and only when the parent is Solid.
	/// </summary>
	public void BounceInParent()
	{
		if (Parent.Solid)
		{
			// The parent's sprite Bounds gives the span: W is used along Y and Z along X. The
			// tests are strict, so a position exactly on an edge does not bounce. Flipping goes
			// through SetVectorX, which also rebuilds angle and speed.
			if (Y > Parent.Y && Y < Parent.Y + Parent.GetSpriteFrame().Bounds.W)
			{
				SetVectorX(-GetVectorX());
			}
			// Both tests can pass in the same call, which reverses the whole vector.
			if (X > Parent.X && X < Parent.X + Parent.GetSpriteFrame().Bounds.Z)
			{
				SetVectorY(-GetVectorY());
			}
		}
	}

	/// <summary>
	/// This only probes. X and Y are always restored, so the object never moves here. The target is
	/// rejected when Collision.Intersects returns true for any Solid object in TileList, and the search stops at
	/// the first such object.
	/// </summary>
	public bool TryMoveTo(double targetX, double targetY)
	{
		float oldX = this.X;
		float oldY = this.Y;
		this.X = (float)targetX;
		this.Y = (float)targetY;
		// The snapshot flag is cleared on every probe and is not restored afterwards, whether or
		// not the move is blocked.
		this.SetSnapshotTaken(false);
		foreach (GameObject current in GameState.currentScene.TileList)
		{
			if (current.Solid && Collision.Intersects(this, current))
			{
				this.X = oldX;
				this.Y = oldY;
				return false;
			}
		}
		this.X = oldX;
		this.Y = oldY;
		return true;
	}

	/// <summary>
	/// Returns the Id of the first match in TileList order, or -1. excludeSelf compares Ids, so it also
	/// skips any other object that shares this one's Id.
	/// </summary>
	public int FindNearbyId(float x, float y, int category, bool flag, bool excludeSelf)
	{
		foreach (GameObject current in GameState.currentScene.TileList)
		{
			// An object matches when it has the requested Category, passes the optional Id test
			// and Collision.ContainsPoint accepts the point. The first match in TileList wins,
			// even if later objects also contain the point.
			if (current.Category == category && (!excludeSelf || current.Id != Id) && Collision.ContainsPoint(current, x, y))
			{
				return current.Id;
			}
		}
		return -1;
	}

	/// <summary>
	/// Either snaps to the target when it is within one step, or points the motion vector at it
	/// without moving.
	/// </summary>
	public void MoveTowards(float targetX, float targetY, float step)
	{
		// The comparison uses the absolute step, so a negative step still snaps once the target is
		// that close. If DistanceBetween gives 5 and step is 10, the object is placed on the
		// target; with step 2 it stays put.
		if (GameUtilities.DistanceBetween(X, Y, targetX, targetY) <= GameUtilities.AbsValue(step))
		{
			X = targetX;
			Y = targetY;
			this.SetAngle((float)GameUtilities.AngleBetween(X, Y, targetX, targetY));
			// Speed 0 zeroes the vector, so nothing carries the object past the target.
			this.SetSpeed(0f);
			return;
		}
		// The object does not move here; only the angle, the speed and so the vector change. A
		// negative step gives a negative speed, which reverses the vector.
		this.SetAngle((float)GameUtilities.AngleBetween(X, Y, targetX, targetY));
		this.SetSpeed(step);
	}

	/// <summary>
	/// Takes at most one step toward the target per call. Returns true when the target is already
	/// reached, when it lies within one speed step, or when a step was taken; false means no
	/// candidate direction was clear. angleStep must be positive, or the candidate loop never ends.
	/// </summary>
	public bool TryPathTo(double targetX, double targetY, int angleStep, bool flag)
	{
		if (X == targetX && Y == targetY)
		{
			return true;
		}
		double distance = GameUtilities.Distance(X, Y, targetX, targetY);
		// Within one step, the target is probed and, if clear, the object faces it and is placed
		// on it. A blocked target still returns true, without moving.
		if (distance <= GetSpeed())
		{
			if (this.TryMoveTo(targetX, targetY))
			{
				this.SetAngle((float)GameUtilities.AngleBetween(X, Y, targetX, targetY));
				X = (float)targetX;
				Y = (float)targetY;
			}
			return true;
		}
		double bearing = GameUtilities.AngleBetween(X, Y, targetX, targetY);
		int count = 0;
		int maxTurn = 30;
		List<double> list = new List<double>();
		// Candidates fan out from the bearing by angleStep on both sides, up to but not including
		// 180 degrees; offset 0 adds the bearing twice. A candidate is kept only when it lies
		// within maxTurn of the current angle, measured around the circle.
		for (double offset = 0.0; offset < 180.0; offset += angleStep)
		{
			double candidate = (bearing - offset + 360.0) % 360.0;
			// Example with bearing 90, current angle 80 and angleStep 10: the kept candidates, in
			// order, are 90, 90, 80, 100, 70, 110, 60 and 50. 120 gives a turn of 320 and 40 a
			// turn of 40, both outside 30.
			double turn = (GetAngle() - candidate + 360.0) % 360.0;
			if (turn <= maxTurn || turn >= 360 - maxTurn)
			{
				// Adding a placeholder and then writing at count keeps count equal to list.Count,
				// so the pair acts as a plain Add.
				list.Add(0.0);
				list[count] = candidate;
				count++;
			}
			candidate = (bearing + offset + 360.0) % 360.0;
			turn = (GetAngle() - candidate + 360.0) % 360.0;
			if (turn <= maxTurn || turn >= 360 - maxTurn)
			{
				list.Add(0.0);
				list[count] = candidate;
				count++;
			}
		}
		// SetAngle rebuilds the vector with the current speed, then both the spot lookAhead steps
		// ahead and the spot one step ahead must be clear. The first candidate that passes moves
		// the object one step through X and Y. Speed is zeroed on both success and failure, and
		// with speed 0 both probes test the current spot.
		int lookAhead = 4;
		for (int j = 0; j < count; j++)
		{
			this.SetAngle((float)list[j]);
			this.GetVectorX();
			this.GetVectorY();
			if (this.TryMoveTo((double)(X + lookAhead * this.GetVectorX()), (double)(Y + lookAhead * this.GetVectorY())) && this.TryMoveTo((double)(X + this.GetVectorX()), (double)(Y + this.GetVectorY())))
			{
				X += this.GetVectorX();
				Y += this.GetVectorY();
				this.SetSpeed(0f);
				return true;
			}
		}
		this.SetSpeed(0f);
		return false;
	}

	public double ClampedDistance(object pointX, object pointY)
	{
		float x = (float)Convert.ToDouble(pointX);
		float y = (float)Convert.ToDouble(pointY);
		float nearestX = x;
		float nearestY = y;
		Collision.UpdateBounds(this);
		// Clamping the point into MinX..MaxX and MinY..MaxY finds the nearest spot in the box, so
		// a point inside gives 0. Example: a box of 0..10 on both axes and the point (13, 14)
		// clamp to (10, 10), a distance of 5.
		if (x < this.MinX)
		{
			nearestX = this.MinX;
		}
		if (x >= this.MaxX)
		{
			nearestX = this.MaxX;
		}
		if (y < this.MinY)
		{
			nearestY = this.MinY;
		}
		if (y >= this.MaxY)
		{
			nearestY = this.MaxY;
		}
		return Vector2.Distance(new Vector2(nearestX, nearestY), new Vector2(x, y));
	}

	public double GetNearestDistance(int category)
	{
		// 1000000 is returned when the list is empty or the category is outside 0..51. Each case
		// reads the list from the first removal of the same case in RemoveFromWorld, so category 8
		// reads only Triggers.
		double num = 1000000.0;
		switch (category)
		{
		case 0:
			// The loop does not skip this object; if it is in the list, its overlap with itself
			// gives a distance of 0.
			foreach (FrameOverlay current in GameState.currentScene.Bullets)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 1:
			foreach (MainMenuScreen current in GameState.currentScene.Enemies)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 2:
			foreach (PuzzleScreen current in GameState.currentScene.Pickups)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 3:
			foreach (OptionsScreen current in GameState.currentScene.Doors)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 4:
			foreach (HighScoreScreen current in GameState.currentScene.Switches)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 5:
			foreach (ScoreHistoryScreen current in GameState.currentScene.Platforms)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 6:
			foreach (Actor current in GameState.currentScene.Ladders)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 7:
			foreach (OptionsMenu current in GameState.currentScene.Spawners)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 8:
			foreach (RicochetSpawner current in GameState.currentScene.Triggers)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 9:
			foreach (HomingChaser current in GameState.currentScene.Projectiles)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 10:
			foreach (FadingEffect current in GameState.currentScene.Walls)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 11:
			foreach (Bouncer current in GameState.currentScene.Sounds)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 12:
			foreach (ValueReadout current in GameState.currentScene.Emitters)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 13:
			foreach (LinkedSlider current in GameState.currentScene.Checkpoints)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 14:
			foreach (ToggleButton current in GameState.currentScene.Hazards)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 15:
			foreach (ProgressGate current in GameState.currentScene.Signs)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 16:
			foreach (CenteredSprite current in GameState.currentScene.Bonuses)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 17:
			foreach (PendingSlot current in GameState.currentScene.Portals)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 18:
			foreach (MenuButton2 current in GameState.currentScene.Cannons)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 19:
			foreach (PlayerUnit current in GameState.currentScene.Bridges)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 20:
			foreach (PulseUnit current in GameState.currentScene.Ropes)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 21:
			foreach (CenteredButton current in GameState.currentScene.Crates)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 22:
			foreach (CenteredPanel current in GameState.currentScene.Springs)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 23:
			foreach (SpikeUnit current in GameState.currentScene.Turrets)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 24:
			foreach (TrapUnit current in GameState.currentScene.Lights)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 25:
			foreach (TimedTrapUnit current in GameState.currentScene.Cameras)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 26:
			foreach (ActionButton current in GameState.currentScene.Animations)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 27:
			foreach (StartButton current in GameState.currentScene.Effects)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 28:
			foreach (ShieldUnit current in GameState.currentScene.Props)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 29:
			foreach (ActorSprite current in GameState.currentScene.Zones)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 30:
			foreach (ChainedUnit current in GameState.currentScene.Barriers)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 31:
			foreach (SwitchUnit current in GameState.currentScene.Rails)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 32:
			foreach (HoldUnit current in GameState.currentScene.Fans)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 33:
			foreach (RelayUnit current in GameState.currentScene.Mirrors)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 34:
			foreach (BurstUnit current in GameState.currentScene.Anchors)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 35:
			foreach (PanelControl current in GameState.currentScene.Beacons)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 36:
			foreach (StatSliderTwo current in GameState.currentScene.Shields)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 37:
			foreach (StatSliderThree current in GameState.currentScene.Wires)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 38:
			foreach (StatSliderFive current in GameState.currentScene.Tokens)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 39:
			foreach (FirstOptionButton current in GameState.currentScene.Gates)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 40:
			foreach (SecondOptionButton current in GameState.currentScene.Levers)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 41:
			foreach (StatSliderOne current in GameState.currentScene.Pipes)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 42:
			foreach (StatSliderFour current in GameState.currentScene.Ramps)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 43:
			foreach (StatSliderSix current in GameState.currentScene.Stairs)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 44:
			foreach (LeadGuardUnit current in GameState.currentScene.Markers)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 45:
			foreach (ConfirmButton current in GameState.currentScene.Platformers)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 46:
			foreach (MenuButton current in GameState.currentScene.Buttons)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 47:
			foreach (GlowUnit current in GameState.currentScene.Keys)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 48:
			foreach (DriftingOrb current in GameState.currentScene.Vents)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 49:
			foreach (FadeOutSprite current in GameState.currentScene.Chains)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 50:
			foreach (ScrollingCredits current in GameState.currentScene.Weights)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		case 51:
			foreach (TimedPickup current in GameState.currentScene.Nets)
			{
				double num3 = this.GetRectDistance(current);
				if (num3 < num)
				{
					num = num3;
				}
			}
			break;
		}
		return num;
	}

	public double GetRectDistance(GameObject other)
	{
		// Collision.UpdateBounds runs on both objects before their Min and Max fields are read.
		Collision.UpdateBounds(this);
		Collision.UpdateBounds(other);
		// top and bottom take the smaller and larger of MinY and MaxY, and otherTop and
		// otherBottom do the same for other.
		double top = GameUtilities.MinOf(new double[]
		{
			this.MinY,
			this.MaxY
		});
		double[] ys = new double[2];
		ys[0] = this.MinY;
		ys[1] = this.MaxY;
		double bottom = GameUtilities.MaxOf(ys);
		double otherTop = GameUtilities.MinOf(new double[]
		{
			other.MinY,
			other.MaxY
		});
		double[] otherYs = new double[2];
		otherYs[0] = other.MinY;
		otherYs[1] = other.MaxY;
		double otherBottom = GameUtilities.MaxOf(otherYs);
		// For separate spans, one difference is minus the gap and the other is larger, so MinOf
		// yields minus the gap. Example: this 0..10 and other 15..20 give 20 and -5, so -5.
		double yDifference = GameUtilities.MinOf(new double[]
		{
			otherBottom - top,
			bottom - otherTop
		});
		// Three overlap cases zero the axis: this top inside other's span, this bottom inside it,
		// or this span covering other's.
		if (top >= otherTop && top <= otherBottom)
		{
			yDifference = 0.0;
		}
		if (bottom >= otherTop && bottom <= otherBottom)
		{
			yDifference = 0.0;
		}
		if (top < otherTop && bottom > otherBottom)
		{
			yDifference = 0.0;
		}
		double left = GameUtilities.MinOf(new double[]
		{
			this.MinX,
			this.MaxX
		});
		double[] xs = new double[2];
		xs[0] = this.MinX;
		xs[1] = this.MaxX;
		double right = GameUtilities.MaxOf(xs);
		double otherLeft = GameUtilities.MinOf(new double[]
		{
			other.MinX,
			other.MaxX
		});
		double[] otherXs = new double[2];
		otherXs[0] = other.MinX;
		otherXs[1] = other.MaxX;
		double otherRight = GameUtilities.MaxOf(otherXs);
		double xDifference = GameUtilities.MinOf(new double[]
		{
			otherRight - left,
			right - otherLeft
		});
		if (left >= otherLeft && left <= otherRight)
		{
			xDifference = 0.0;
		}
		if (right >= otherLeft && right <= otherRight)
		{
			xDifference = 0.0;
		}
		if (left < otherLeft && right > otherRight)
		{
			xDifference = 0.0;
		}
		// Both axis values are zero or negative, so the absolute sum adds the two gaps instead of
		// combining them as a straight-line distance. Example: y spans 0..10 and 15..20 with x
		// spans 0..10 and 13..20 give -5 and -3, so 8.
		return Math.Abs(yDifference + xDifference);
	}

	/// <summary>
	/// Binds a path and resets its progress with PathSpeed 1. A non-negative offset starts at
	/// PathIndex 1 with PathDirection 0, and a negative one starts at Children.Count - 2 with
	/// PathDirection 1, the second child from the other end. path must not be null.
	/// </summary>
	public void StartPath(Slot path, double offset, int segment, bool flag)
	{
		MovePath = path;
		PathSpeed = 1.0;
		PathSegment = segment;
		PathOffset = offset;
		if (offset >= 0.0)
		{
			PathDirection = 0.0;
			PathIndex = 1;
			PathLastDirection = PathDirection;
			return;
		}
		PathDirection = 1.0;
		PathIndex = path.Children.Count - 2;
		PathLastDirection = PathDirection;
	}

	/// <summary>
	/// Empty virtual hooks for derived types. Within this class, only OnCreated() is called, from
	/// the constructors, along with OnRemoved(-1, false) from RemoveFromWorld and Init(7, false)
	/// from DrawAnimated.
	/// </summary>
	public virtual void Init()
	{
	}

	public virtual void OnCreated()
	{
	}

	public virtual void OnStart(int index, bool flag)
	{
	}

	public virtual void OnStep(int index, bool flag)
	{
	}

	public virtual void OnRemoved(int index, bool flag)
	{
	}

	public virtual void Init(int index, bool flag)
	{
	}

	public virtual void OnCreated(int index, bool flag)
	{
	}

	public virtual void OnHit(int index, bool flag)
	{
	}

	public virtual void OnDamaged(int index, bool flag)
	{
	}

	public virtual void OnDeath(int index, bool flag)
	{
	}

	public virtual void OnEnter(int index, bool flag)
	{
	}

	public virtual void OnExit(int index, bool flag)
	{
	}

	public virtual void OnCollide(int index, bool flag)
	{
	}

	public virtual void OnTimer(int index, bool flag)
	{
	}

	/// <summary>
	/// Draws the current sub-image and advances the animation, only when frame is not -1 and
	/// Animated is set.
	/// </summary>
	public virtual void DrawAnimated(int index, bool flag)
	{
		if (this.GetFrame() != -1 && this.Animated)
		{
			// The empty catch drops every exception from drawing, from the sprite lookup or from
			// an Init override. A failure before the timer update leaves FrameTimer unchanged for
			// that call.
			try
			{
				// The sub-image index is FrameTimer rounded down, drawn at X, Y with the object's
				// scale, heading, a white tint and Alpha.
				GameUtilities.DrawTileWithAlpha(this.GetFrame(), Convert.ToInt32(Math.Floor(this.FrameTimer)), this.X, this.Y, this.ScaleX, this.ScaleY, this.GetHeading(), Color.White, this.Alpha);
				// The timer advances after drawing. Example: Layer 4, FrameStep 0.5 and FrameTimer
				// 3.5 draw sub-image 3; the timer then reaches 4, wraps to 0 and Init(7, false)
				// runs.
				this.FrameTimer += this.FrameStep;
				if (this.FrameTimer >= this.GetSpriteFrame().Layer)
				{
					this.FrameTimer %= this.GetSpriteFrame().Layer;
					// Only a positive step fires Init on wrap; with a step of 0, a timer below
					// Layer never reaches it.
					if (this.FrameStep > 0f)
					{
						this.Init(7, false);
					}
				}
			}
			catch
			{
			}
		}
	}

	~GameObject()
	{
	}

	/// <summary>
	/// Set by both constructors. X and Y are not derived from it and stay 0 until set elsewhere.
	/// </summary>
	public Vector2 Position;

	/// <summary>
	/// X and Y are the coordinates that movement, collision probes and drawing in this class use.
	/// </summary>
	public float X;

	public float Y;

	/// <summary>
	/// MovePath through PathIndex are filled by StartPath.
	/// </summary>
	public Slot MovePath;

	public double PathDirection;

	public double PathLastDirection;

	public double PathOffset;

	public int Level;

	public double PathSpeed;

	public int PathSegment;

	public int PathIndex;

	public bool IsMoving;

	public string Label;

	/// <summary>
	/// Picks the scene list in RemoveFromWorld and GetNearestDistance, and filters FindNearbyId;
	/// the listed categories run from 0 to 51.
	/// </summary>
	public int Category;

	/// <summary>
	/// Index into SpriteLibrary.Sprites, or -1 for no sprite.
	/// </summary>
	private int frame;

	public bool Solid;

	public bool Animated;

	/// <summary>
	/// Kept within 0..360 by SetHeading and passed to drawing as the rotation; it is separate from
	/// angle, the direction of motion.
	/// </summary>
	private float heading;

	public float ScrollX;

	public float ScrollY;

	public string Tag;

	/// <summary>
	/// Fractional animation position, floored by DrawAnimated to pick a sub-image and wrapped at
	/// the sprite's Layer.
	/// </summary>
	public float FrameTimer;

	public float FrameStep;

	/// <summary>
	/// -1 means no override. The field starts at 0, so GetFrameOrDefault returns 0 until
	/// SetFrameOverride stores another value.
	/// </summary>
	private int frameOverride;

	public bool Visible;

	/// <summary>
	/// angle, vectorX, vectorY and speed describe one motion twice, in polar and in component form,
	/// and only the setters keep the two in step.
	/// </summary>
	private float angle;

	private float vectorX;

	private float vectorY;

	private float speed;

	public float Radius;

	public float Weight;

	/// <summary>
	/// HasMoved reports true whenever this equals Rectangle.Empty.
	/// </summary>
	public Rectangle Bounds;

	public Matrix Transform;

	/// <summary>
	/// Bounds box edges, read after Collision.UpdateBounds in ClampedDistance and GetRectDistance.
	/// </summary>
	public int MinX;

	public int MaxX;

	public int MinY;

	public int MaxY;

	public bool Enabled;

	public bool Locked;

	/// <summary>
	/// Raised or lowered through SetSnapshotTaken and SetBackup.
	/// </summary>
	private bool snapshotTaken;

	private bool backupTaken;

	/// <summary>
	/// Copied by SetSnapshotTaken(true); the frame is stored as a float.
	/// </summary>
	private float snapshotScaleX;

	private float snapshotScaleY;

	private float snapshotFrame;

	private float snapshotX;

	private float snapshotY;

	private float snapshotHeading;

	/// <summary>
	/// Copied by SetBackup(true), independent of the snapshot values.
	/// </summary>
	private float backupScaleX;

	private float backupScaleY;

	private float backupFrame;

	private float backupX;

	private float backupY;

	private float backupHeading;

	public float MinSpeed;

	public float MaxSpeed;

	public float Acceleration;

	public float Deceleration;

	public float TurnRate;

	public float Range;

	public Color[] Colors;

	public Polygon[] Animations;

	public int Priority;

	/// <summary>
	/// Read by BounceInParent, which needs it non-null and with a sprite.
	/// </summary>
	public GameObject Parent;

	/// <summary>
	/// The 100000 initializer runs before each constructor body, which then replaces Id.
	/// </summary>
	public int Id = 100000;

	public float ScaleX = 1f;

	public float ScaleY = 1f;

	/// <summary>
	/// Passed to DrawTileWithAlpha on each DrawAnimated call.
	/// </summary>
	public float Alpha = 1f;

	public float StartAngle = 270f;

	public int[] Slots = new int[12];
}
