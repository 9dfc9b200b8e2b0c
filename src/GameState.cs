/*
 * Shared game-wide state and helpers: GameState holds the current scene, counters and screen
 * checks, MouseInput turns raw mouse polls into per-frame edge flags and movement deltas,
 * PrimitiveBatch collects line or triangle vertices for drawing, and Polygon keeps a transformed
 * shape for drawing and hit tests. MouseInput.Update writes its deltas into MouseHelper fields,
 * and GameState.UpdateFps writes MouseHelper.framesPerSecond, so both are meant to run once per
 * frame. Polygon.Draw drives PrimitiveBatch through Begin, AddVertex and End, the call order the
 * batch enforces with exceptions. Actor is a hidden scene object, and Launcher starts the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Imaging;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;

public sealed class Actor : GameObject {
	/// <summary>
	/// Sets up a hidden, non-solid object whose position-based fields are seeded from Position,
	/// then registers it in the current scene's TileList and Ladders lists. When the scene is
	/// already loaded, OnStart runs at once and IsMoving is set.
	/// </summary>
	public override void OnCreated() {
		Category = 6;
		Priority = 0;
		Label = ResourceStrings.GetString(1092270484);
		SetFrame(-1);
		SetFrameOverride(-1);
		Visible = false;
		FrameStep = 1.0f;
		X = Position.X;
		Y = Position.Y;
		Radius = X;
		Weight = Y;
		Deceleration = X;
		TurnRate = Y;
		Solid = false;
		Animated = true;
		// Clears every slot value to zero so no slot is left unset.
		for (int i = 0; i < Slots.Length; i += 1)Slots[i] = 0;
		GameState.currentScene.TileList.Add(this);
		GameState.currentScene.Ladders.Add(this);
		if (GameState.currentScene.IsLoaded) {
			OnStart(-1, false);
			IsMoving = true;
		}
	}
	public Actor(Vector2 position) : base(position) { }
	public Actor(Vector2 position, int id) : base(position, id) { }

	public override void OnStart(int playerIndex, bool sendout) {
	}
	public override void OnCollide(int playerIndex, bool sendout) {
		// Only player index -1 or 0 reacts; any other index leaves both flag checks unrun.
		if (playerIndex == -1 || playerIndex == 0) {
			if (GameSettings.FlagMu || GameSettings.FlagXi) {
				NoOpAction.DoNothing();
			}
			// With FlagNu set, a collision exits the game window.
			if (GameSettings.FlagNu) {
				GameState.Window.Exit();
			}
		}
	}
	public override void DrawAnimated(int playerIndex, bool sendout) {
	}
}
public static class MouseInput {
	public static bool LeftWasDown = false;
	public static bool LeftPressed = false;
	public static bool LeftReleased = false;
	public static bool RightWasDown = false;
	public static bool RightPressed = false;
	public static bool RightReleased = false;
	public static bool MiddleWasDown = false;
	public static bool MiddlePressed = false;
	public static bool MiddleReleased = false;
	public static int LastScrollValue;
	public static bool ScrolledUp = false;
	public static bool ScrolledDown = false;
	public static bool NoButtonsHeld = false;
	/// <summary>
	/// Call once per frame. The Pressed and Released flags are true only on the single update where
	/// a button changes, and they compare against the WasDown values kept from the previous call.
	/// </summary>
	public static void Update() {
		if (!GameState.Window.IsMouseVisible) {
			// In hidden-cursor mode the offset from the scene centre is scaled and added to the
			// running delta, and the cursor is then re-centred. For example, width 800 and mouse X
			// 410 at scale 1 add 10. The centre uses integer division, so an odd width rounds
			// down.
			MouseHelper.mouseDeltaX += Convert.ToInt32(((-GameState.currentScene.Width / 2) + Mouse.GetState().X) * GameState.displayScale);
			MouseHelper.mouseDeltaY += Convert.ToInt32(((-GameState.currentScene.Height / 2) + Mouse.GetState().Y) * GameState.displayScale);
			Mouse.SetPosition(GameState.currentScene.Width / 2, GameState.currentScene.Height / 2);
		}
		else {
			// With the cursor visible, the deltas are overwritten, not accumulated, with the
			// absolute position shifted by the first viewport's Bounds origin. This needs
			// Particles to hold at least one entry.
			MouseHelper.mouseDeltaX = Mouse.GetState().X + GameState.currentScene.Particles[0].Bounds.X;
			MouseHelper.mouseDeltaY = Mouse.GetState().Y + GameState.currentScene.Particles[0].Bounds.Y;
		}
		LeftPressed = false;
		LeftReleased = false;
		// Convert.ToBoolean works on ButtonState because Released is 0 and Pressed is 1, so true
		// means the button is down.
		if (!LeftWasDown && Convert.ToBoolean(Mouse.GetState().LeftButton)) {
			LeftPressed = true;
		}
		if (LeftWasDown && !Convert.ToBoolean(Mouse.GetState().LeftButton)) {
			LeftReleased = true;
		}
		LeftWasDown = Convert.ToBoolean(Mouse.GetState().LeftButton);
		RightPressed = false;
		RightReleased = false;
		if (!RightWasDown && Convert.ToBoolean(Mouse.GetState().RightButton)) {
			RightPressed = true;
		}
		if (RightWasDown && !Convert.ToBoolean(Mouse.GetState().RightButton)) {
			RightReleased = true;
		}
		RightWasDown = Convert.ToBoolean(Mouse.GetState().RightButton);
		MiddlePressed = false;
		MiddleReleased = false;
		if (!MiddleWasDown && Convert.ToBoolean(Mouse.GetState().MiddleButton)) {
			MiddlePressed = true;
		}
		if (MiddleWasDown && !Convert.ToBoolean(Mouse.GetState().MiddleButton)) {
			MiddleReleased = true;
		}
		MiddleWasDown = Convert.ToBoolean(Mouse.GetState().MiddleButton);
		// This uses the WasDown values just updated above, so it reflects this frame's buttons.
		if (!LeftWasDown && !RightWasDown && !MiddleWasDown) {
			NoButtonsHeld = true;
		}
		else {
			NoButtonsHeld = false;
		}
		// ScrollWheelValue is cumulative, so direction comes from comparing it with the last
		// value. For example, 120 then 240 means up. On the first call LastScrollValue is 0, so a
		// nonzero wheel value reports a scroll.
		if (LastScrollValue < Mouse.GetState().ScrollWheelValue) {
			ScrolledUp = true;
		}
		else {
			ScrolledUp = false;
		}
		if (LastScrollValue > Mouse.GetState().ScrollWheelValue) {
			ScrolledDown = true;
		}
		else {
			ScrolledDown = false;
		}
		LastScrollValue = Mouse.GetState().ScrollWheelValue;
	}
}
/// <summary>
/// Collects vertices into a fixed buffer and draws them in as few DrawUserPrimitives calls as it
/// can. Calls must go Begin, then AddVertex as needed, then End.
/// </summary>
public sealed class PrimitiveBatch : IDisposable {
	private int vertexCount;
	/// <summary>
	/// Holds up to 500 vertices. Flushing keeps each draw call below this size.
	/// </summary>
	private VertexPositionColor[] vertices = new VertexPositionColor[500];
	private BasicEffect basicEffect;
	private GraphicsDevice device;
	private PrimitiveType primitiveType;
	private int verticesPerPrimitive;
	private bool hasBegun;
	private bool isDisposed;
	public PrimitiveBatch(GraphicsDevice graphicsDevice) {
		if (graphicsDevice == null) {
			throw new ArgumentNullException(ResourceStrings.GetString(1092266359));
		}
		this.device = graphicsDevice;
		this.basicEffect = new BasicEffect(graphicsDevice);
		this.basicEffect.VertexColorEnabled = true;
		// Maps pixel coordinates with the origin at the top-left and Y pointing down. It uses the
		// viewport size at construction, so a later resize does not update it.
		this.basicEffect.Projection = Matrix.CreateOrthographicOffCenter(0, graphicsDevice.Viewport.Width, graphicsDevice.Viewport.Height, 0, 0, 1);
	}
	public void Dispose() {
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// A second call, or a call with disposing false, does nothing.
	/// </summary>
	protected void Dispose(bool disposing) {
		if (disposing && !this.isDisposed) {
			if (this.basicEffect != null) {
				this.basicEffect.Dispose();
			}
			this.isDisposed = true;
		}
	}
	/// <summary>
	/// Only list types are allowed, because AddVertex flushes at primitive boundaries and splits
	/// the batch into separate draws. Calling Begin twice without End throws.
	/// </summary>
	public void Begin(PrimitiveType primitive) {
		if (this.hasBegun) {
			throw new InvalidOperationException(ResourceStrings.GetString(1092266338));
		}
		else if (primitive == PrimitiveType.LineStrip || primitive == PrimitiveType.TriangleStrip) {
			throw new NotSupportedException(ResourceStrings.GetString(1092266279));
		}
		this.primitiveType = primitive;
		this.verticesPerPrimitive = NumVertsPerPrimitive(primitive);
		// The effect pass is applied once here, so every flush until End uses this state.
		this.basicEffect.CurrentTechnique.Passes[0].Apply();
		this.hasBegun = true;
	}
	public void AddVertex(Vector2 position, Color color) {
		if (!this.hasBegun) {
			throw new InvalidOperationException(ResourceStrings.GetString(1092266205));
		}
		// Flushes only when a new primitive starts, so no primitive is split across two draws.
		// With a 500-slot buffer a line list flushes at 498 vertices (498 % 2 == 0 and 498 + 2 >=
		// 500), and a triangle list also flushes at 498.
		bool endofprimitive = (this.vertexCount % this.verticesPerPrimitive) == 0;
		if (endofprimitive && (this.vertexCount + this.verticesPerPrimitive) >= this.vertices.Length) {
			this.Flush();
		}
		this.vertices[this.vertexCount].Position = new Vector3(position, 0);
		this.vertices[this.vertexCount].Color = color;
		this.vertexCount += 1;
	}
	public void End() {
		if (!this.hasBegun) {
			throw new InvalidOperationException(ResourceStrings.GetString(1092266150));
		}
		this.Flush();
		this.hasBegun = false;
	}
	private void Flush() {
		if (!this.hasBegun) {
			throw new InvalidOperationException(ResourceStrings.GetString(1092266093));
		}
		else if (this.vertexCount == 0) {
			return;
		}
		// Integer division drops a trailing incomplete primitive, and resetting the count clears
		// those vertices without drawing them.
		int primitiveCount = this.vertexCount / this.verticesPerPrimitive;
		this.device.DrawUserPrimitives(this.primitiveType, this.vertices, 0, primitiveCount);
		this.vertexCount = 0;
	}
	/// <summary>
	/// LineList needs 2 vertices per primitive and TriangleList needs 3. Any other type throws.
	/// </summary>
	private static int NumVertsPerPrimitive(PrimitiveType primitive) {
		switch (primitive) {
			case PrimitiveType.LineList:
				return 2;
			case PrimitiveType.TriangleList:
				return 3;
		}
		throw new InvalidOperationException(ResourceStrings.GetString(1092266042));
	}
}
/// <summary>
/// Process-wide static state for the running game: the window, the previous, current and next
/// scenes, id counters, display settings and the pending-destroy list.
/// </summary>
public static class GameState {
	static public bool isLoading = false;
	static public IAsyncResult asyncResult = null;
	static public MainGame Window;
	static public FPS_Trainer_rebuild.StorageSystem storage = new FPS_Trainer_rebuild.StorageSystem();
	static public StorageDevice storageDevice;
	static public bool useStorage = true;
	static public bool promptStorage = true;
	static public bool showHud = true;
	static public bool isRunning = true;
	static public string titleText = ResourceStrings.GetString(1092265007);
	static public string captionText = ResourceStrings.GetString(1092265007);
	static public string statusText = ResourceStrings.GetString(1092264985);
	static public int nextInstanceId = 100075;
	static public int nextTileId = 10000000;
	static public int nextGridId = -1;
	static public int nextSlotId = -1;
	static public int previousSceneIndex = -1;
	static public Level previousScene;
	static public Level currentScene;
	static public Level nextScene;
	static public List<TileGrid> components = new List<TileGrid>();
	static public List<AnimationTrack> effects = new List<AnimationTrack>();
	static public double displayScale = 1.0;
	static public SpriteFont defaultFont;
	static public Color clearColor = Color.Black;
	static public int viewOffsetX = 0;
	static public int viewOffsetY = 0;
	static public List<GameObject> pendingDestroy = new List<GameObject>();
	static public bool isPaused = false;
	static public Random random = new Random();
	static public int frameCounter = 0;
	static public float fpsTimer = 0;
	static public int requestedSceneIndex = -1337;
	/// <summary>
	/// Counts frames and, once accumulated time reaches one second, publishes the count to
	/// MouseHelper.framesPerSecond. The timer resets to zero, dropping any overshoot, and the
	/// increment after the reset counts the publishing frame toward the next second.
	/// </summary>
	public static void UpdateFps(GameTime gameTime) {
		fpsTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
		if (fpsTimer >= 1) {
			MouseHelper.framesPerSecond = frameCounter;
			frameCounter = 0;
			fpsTimer = 0;
		}
		frameCounter += 1;
	}
	/// <summary>
	/// Maps depth around 0.5 by dividing by 2E+07, so 1E+07 gives 1.0, -1E+07 gives 0.0 and 0 gives
	/// 0.5. The negative branch gives the same result as the positive formula, and NaN passes
	/// through unchanged.
	/// </summary>
	public static float ScaleDepth(float depth) {
		if (depth == 0f) {
			depth = 0.5f;
		}
		else if (depth > 0.0f) {
			depth = depth / 2E+07f + 0.5f;
		}
		else if (depth < 0) {
			depth = (-1 * (Math.Abs(depth) / 2E+07f)) + 0.5f;
		}
		return depth;
	}
	/// <summary>
	/// Multiplies by a fixed negative factor, so the sign flips. For example, 90 gives about -1.57.
	/// </summary>
	public static float ToRotation(float a) {
		return a * -0.017444445f;
	}
	/// <summary>
	/// Searches only the current scene's TileList, matching on Id.
	/// </summary>
	public static GameObject FindEntityById(int id) {
		return ListExtensions.Find<GameObject>(currentScene.TileList, e => e.Id == id);
	}
	public static void CleanupSounds() {
		// Walks backwards, so removing one does not skip the next.
		for (int i = SoundLibrary.Sounds.Count - 1; i >= 0; i--) {
			if (SoundLibrary.Sounds[i].SoundInstance.State == SoundState.Stopped) {
				SoundLibrary.Sounds[i].SoundInstance.Dispose();
				SoundLibrary.Sounds.RemoveAt(i);
			}
		}
	}
	/// <summary>
	/// Maps a numeric event code to the matching handler. Codes outside 0 to 10 do nothing, and
	/// every handler receives false for sendout whatever the argument is.
	/// </summary>
	public static void DispatchEvent(GameObject obj, int functionType, int playerIndex, bool sendout) {
		switch (functionType) {
			case 0:
				obj.OnStart(playerIndex, false);
				break;
			case 1:
				obj.OnRemoved(playerIndex, false);
				break;
			case 2:
				obj.OnCreated(playerIndex, false);
				break;
			case 3:
				obj.OnCollide(playerIndex, false);
				break;
			case 5:
				obj.OnHit(playerIndex, false);
				break;
			case 6:
				obj.OnEnter(playerIndex, false);
				break;
			case 4:
				obj.OnTimer(playerIndex, false);
				break;
			case 7:
				obj.Init(playerIndex, false);
				break;
			case 8:
				obj.DrawAnimated(playerIndex, false);
				break;
			case 9:
				obj.OnDamaged(playerIndex, false);
				break;
			case 10:
				obj.OnDeath(playerIndex, false);
				break;
		}
	}
	/// <summary>
	/// Uses the same 100000 threshold as IsSmallId, so exactly one of the two is true for any id.
	/// </summary>
	public static bool IsLargeId(int id) {
		if (id >= 100000) {
			return true;
		}
		return false;
	}
	public static bool IsSmallId(int id) {
		if (id < 100000) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Refreshes the bounds first, then reports true only when the box lies wholly beyond one scene
	/// edge. A box whose edge sits exactly on 0 or on the width or height still counts as inside.
	/// </summary>
	public static bool IsOutOfBounds(GameObject obj) {
		Collision.UpdateBounds(obj);
		if (obj.MaxX < 0) {
			return true;
		}
		else if (obj.MinX > currentScene.Width) {
			return true;
		}
		else if (obj.MinY > currentScene.Height) {
			return true;
		}
		else if (obj.MaxY < 0) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// True when the bounds straddle one scene edge while the centre coordinate on the other axis
	/// is inside the scene. For example, width 800 with MinX -10, MaxX 30 and Y 100 inside the
	/// height is true. A box over a corner whose centre lies outside both ranges is not counted.
	/// </summary>
	public static bool IsPartlyOnScreen(GameObject obj) {
		Collision.UpdateBounds(obj);
		if (obj.MinX < 0 && obj.MaxX > 0 && obj.Y > 0 && obj.Y < currentScene.Height) {
			return true;
		}
		else if (obj.MaxX > currentScene.Width && obj.MinX < currentScene.Width && obj.Y > 0 && obj.Y < currentScene.Height) {
			return true;
		}
		else if (obj.MaxY > currentScene.Height && obj.MinY < currentScene.Height && obj.X > 0 && obj.X < currentScene.Width) {
			return true;
		}
		else if (obj.MinY < 0 && obj.MaxY > 0 && obj.X > 0 && obj.X < currentScene.Width) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Sizes the back buffer to the farthest right and bottom extent of the scalable viewports. For
	/// example, viewports at (0,0,400,300) and (400,0,400,300) give 800x300. It falls back to the
	/// scene size, and ApplyChanges runs only when a dimension actually changed.
	/// </summary>
	public static void ApplyBackBufferSize() {
		bool requiresApply = false;
		int curWidth = Window.Graphics.PreferredBackBufferWidth;
		int curHeight = Window.Graphics.PreferredBackBufferHeight;
		int potW = 0;
		int potH = 0;
		// Render side
		foreach (ViewportState view in currentScene.Particles) {
			if (view.IsScalable) {
				if ((view.Viewport.X + view.Viewport.Width) > potW) {
					potW = view.Viewport.X + view.Viewport.Width;
				}
				if ((view.Viewport.Y + view.Viewport.Height) > potH) {
					potH = view.Viewport.Y + view.Viewport.Height;
				}
			}
		}
		if (potW <= 0) {
			potW = currentScene.Width;
		}
		if (potH <= 0) {
			potH = currentScene.Height;
		}
		if (potW != curWidth) {
			Window.Graphics.PreferredBackBufferWidth = potW;
			requiresApply = true;
		}
		if (potH != curHeight) {
			Window.Graphics.PreferredBackBufferHeight = potH;
			requiresApply = true;
		}
		if (requiresApply) {
			Window.Graphics.ApplyChanges();
		}
	}
	public static void SwitchScene(int sceneIndex) {
		// An index outside the scene list is ignored, with no switch and no error.
		if (sceneIndex < Screens.Scenes.Count && sceneIndex >= 0) {
			// Snapshots TileList into an array, so handlers that change the list do not disturb
			// this loop.
			currentScene.Tiles = currentScene.TileList.ToArray();
			for (int i = 0; i < currentScene.Tiles.Length; i++) {
				DispatchEvent(currentScene.Tiles[i], 7, 5, false);
			}
			int index = 0;
			// Only visible objects are queued for destruction.
			for (index = 0; index < currentScene.TileList.Count; index += 1) {
				if (currentScene.TileList[index].Visible) {
					pendingDestroy.Add(currentScene.TileList[index]);
				}
			}
			// A completed scene is stored back into its slot, using SceneIndex as the index.
			if (currentScene.IsComplete) {
				Screens.Scenes[currentScene.SceneIndex] = currentScene;
			}
			PauseScreen.Show(currentScene.ScreenManager(), false, null, new Screen[] { Screens.Scenes[sceneIndex] });
		}
	}
}
/// <summary>
/// Keeps a shape's local vertices and recomputes world-space vertices and a cached bounding box
/// whenever its position or rotation changes. Hit tests then use the world vertices.
/// </summary>
public sealed class Polygon {
	public Color color = Color.White;
	private Vector2[] localVertices;
	private Vector2[] worldVertices;
	private BoundingRect bounds;
	private Vector2 position = Vector2.Zero;
	private float rotation;

	public Vector2 GetPosition() {
		return position;
	}
	/// <summary>
	/// Recomputes only on a real change, so setting the same value costs nothing.
	/// </summary>
	public void SetPosition(Vector2 value) {
		if (!position.Equals(value)) {
			position = value;
			UpdateVertices();
		}
	}
	public float GetRotation() {
		return rotation;
	}
	public void SetRotation(float value) {
		if (rotation != value) {
			rotation = value;
			UpdateVertices();
		}
	}
	public BoundingRect GetBounds() {
		return bounds;
	}

	public Polygon(params Vector2[] vertexList) {
		// Copies the caller's array, so later edits to it do not move the shape.
		localVertices = (Vector2[])vertexList.Clone();
		worldVertices = new Vector2[vertexList.Length];
		UpdateVertices();
	}

	/// <summary>
	/// Draws a closed outline with one line per edge, the last vertex wrapping to the first. It
	/// calls Begin and End itself, so the batch must not already be begun.
	/// </summary>
	public void Draw(PrimitiveBatch batch) {
		batch.Begin(PrimitiveType.LineList);
		for (int j = 0; j < worldVertices.Length; j++) {
			batch.AddVertex(worldVertices[j], color);
			batch.AddVertex(worldVertices[(j + 1) % worldVertices.Length], color);
		}
		batch.End();
	}
	private void UpdateVertices() {
		for (int i = 0; i < localVertices.Length; i++) {
			// Rotates each point about the local origin, then translates it by position.
			worldVertices[i] = Vector2.Transform(localVertices[i], Matrix.CreateRotationZ(rotation)) + position;
		}
		bounds = new BoundingRect(worldVertices);
	}
	/// <summary>
	/// Rejects points outside the bounding box, then uses even-odd ray casting, flipping inside for
	/// each edge that crosses the point's horizontal line to its left. For the square
	/// (0,0),(2,0),(2,2),(0,2) and point (1,1), only the edge at x=0 qualifies, so the result is
	/// inside.
	/// </summary>
	public bool Contains(Vector2 point) {
		if (!bounds.Overlaps(point)) {
			return false;
		}
		bool inside = false;
		// Starting at the last vertex makes the first edge close the polygon.
		int previousIndex = localVertices.Length - 1;
		float x = point.X;
		float y = point.Y;
		for (int i = 0; i < worldVertices.Length; i++) {
			Vector2 current = worldVertices[i];
			Vector2 previous = worldVertices[previousIndex];
			// The half-open test (one end below, the other at or above) keeps an edge that ends
			// exactly on the ray from being counted twice.
			if (((current.Y < y) && (previous.Y >= y)) || ((previous.Y < y) && (current.Y >= y))) {
				if (current.X + (y - current.Y) / (previous.Y - current.Y) * (previous.X - current.X) < x) {
					inside = !inside;
				}
			}
			previousIndex = i;
		}
		return inside;
	}
	/// <summary>
	/// After the bounding boxes overlap, checks whether either shape holds a vertex of the other,
	/// then checks every edge pair. The edge pass catches crossings such as two bars forming a plus
	/// sign, where neither shape holds a vertex of the other.
	/// </summary>
	public static bool Intersects(Polygon poly, Polygon polyComp) {
		if (poly.GetBounds().Overlaps(polyComp.GetBounds())) {
			for (int i = 0; i < polyComp.worldVertices.Length; i++) {
				if (poly.Contains(polyComp.worldVertices[i])) {
					return true;
				}
			}
			for (int i = 0; i < poly.worldVertices.Length; i++) {
				if (polyComp.Contains(poly.worldVertices[i])) {
					return true;
				}
			}
			for (int i = 0; i < poly.worldVertices.Length; i++) {
				Vector2 l0 = poly.worldVertices[i];
				Vector2 l1 = poly.worldVertices[(i + 1) % poly.worldVertices.Length];

				for (int j = 0; j < polyComp.worldVertices.Length; j++) {
					Vector2 l2 = polyComp.worldVertices[j];
					Vector2 l3 = polyComp.worldVertices[(j + 1) % polyComp.worldVertices.Length];

					if (LinesIntersect(l0, l1, l2, l3)) {
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Line-Line intersection test
	/// </summary>
	private static bool LinesIntersect(Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3) {
		// Each segment is a start plus a fraction of its length: p0 + t * (p1 - p0) and
		// p2 + u * (p3 - p2). Cross products give t and u, and stay finite for vertical and
		// horizontal segments.
		float x0 = p0.X;
		float y0 = p0.Y;
		float x1 = p1.X;
		float y1 = p1.Y;
		float x2 = p2.X;
		float y2 = p2.Y;
		float x3 = p3.X;
		float y3 = p3.Y;
		// Cross product of the two directions. Collinear segments also give zero, so overlapping
		// edges on one line are not reported.
		float d = (x1 - x0) * (y3 - y2) - (y1 - y0) * (x3 - x2);

		// Check if the lines are parallel
		if (d == 0) {
			return false;
		}

		// For example, (0,0)-(2,2) and (0,2)-(2,0) give d = -8 and t = u = 0.5, the point (1,1).
		float t = ((x2 - x0) * (y3 - y2) - (y2 - y0) * (x3 - x2)) / d;
		float u = ((x2 - x0) * (y1 - y0) - (y2 - y0) * (x1 - x0)) / d;

		// The crossing point must lie strictly inside both segments, so touching at an end
		// returns false.
		return (t > 0 && t < 1 && u > 0 && u < 1);
	}
}
internal static class Launcher {
	/// <summary>
	/// Calls ToolLauncher.Launch before the game starts. The using block disposes the game after
	/// Run returns.
	/// </summary>
	private static void Main() {
		ToolLauncher.Launch(ToolCatalog.ToolKind.FPSTrainer);
		using (MainGame game = new MainGame()) {
			game.Run();
		}
	}
}
/// <summary>
/// Thin accessors over the main window and post-process component. The delta fields are written by
/// MouseInput.Update and the frame rate by GameState.UpdateFps.
/// </summary>
public static class MouseHelper {
	public static int mouseDeltaX = 0;
	public static int mouseDeltaY = 0;
	public static int framesPerSecond = 0;
	public static bool GetMouseVisible() {
		return GameState.Window.IsMouseVisible;
	}
	public static void SetMouseVisible(bool visible) {
		GameState.Window.IsMouseVisible = visible;
	}
	public static bool GetPostProcessVisible() {
		return GameState.Window.postProcess.Visible;
	}
	public static void SetPostProcessVisible(bool visible) {
		GameState.Window.postProcess.Visible = visible;
	}
	/// <summary>
	/// Maps the pass kind to 0 to 3, and any unlisted kind also returns 3.
	/// </summary>
	public static int GetPostProcessPass() {
		switch (GameState.Window.postProcess.GetPassKind()) {
			case PostProcessComponent.PassKind.None:
				return 0;
			case PostProcessComponent.PassKind.Low:
				return 1;
			case PostProcessComponent.PassKind.Medium:
				return 2;
			case PostProcessComponent.PassKind.High:
				return 3;
			default:
				return 3;
		}
	}
	/// <summary>
	/// Values outside 0 to 3 are ignored and leave the pass unchanged.
	/// </summary>
	public static void SetPostProcessPass(int type) {
		switch (type) {
			case 0:
				GameState.Window.postProcess.SetPassKind(PostProcessComponent.PassKind.None);
				break;
			case 1:
				GameState.Window.postProcess.SetPassKind(PostProcessComponent.PassKind.Low);
				break;
			case 2:
				GameState.Window.postProcess.SetPassKind(PostProcessComponent.PassKind.Medium);
				break;
			case 3:
				GameState.Window.postProcess.SetPassKind(PostProcessComponent.PassKind.High);
				break;
		}
	}
	public static int GetCurrentSceneIndex() {
		return GameState.currentScene.SceneIndex;
	}
	/// <summary>
	/// Does not switch scenes here. It passes the index to GameUtilities.SetPendingCode.
	/// </summary>
	public static void SetCurrentSceneIndex(int sceneIndex) {
		GameUtilities.SetPendingCode(sceneIndex);
	}
}
