/*
 * Defines two scene objects that register themselves in scene lists when created and run OnStart
 * right away only if the scene is already loaded. DriftingOrb wanders between random points in a
 * fixed rectangle. On each OnCollide call it re-reads its frame, scale and tint from GameSettings
 * counters, and DrawAnimated draws it with those values. ProgressGate is a MenuButton2. When pad
 * button 1 is released while the gate is touched and pressed, it marks itself selected according
 * to the current scene index and sets GameSettings.FlagNu, which OptionsMenu.OnCollide reads to
 * leave for scene index 1.
 */
using Microsoft.Xna.Framework;

public sealed class DriftingOrb : GameObject
{
    /// <summary>
    /// Current destination, drawn by PickTarget from the rectangle spanned by minX..maxX and
    /// minY..maxY.
    /// </summary>
    private float targetX;
    private float targetY;
    /// <summary>
    /// Distance moved per step: minSpeed plus NextRandom(ToInt(speedRange)), so 3 + NextRandom(3)
    /// with the defaults. OnCollide also uses it as the arrival threshold.
    /// </summary>
    private float speed;
    /// <summary>
    /// Chosen once in OnStart. It switches the tint source from the Gamma/Delta/Epsilon counters to
    /// the Zeta/Eta/Theta counters.
    /// </summary>
    private bool useAltColor;
    private float minSpeed = 3f;
    private float speedRange = 3f;
    private float minX = 704f;
    private float maxX = 954f;
    private float minY = 200f;
    private float maxY = 730f;
    /// <summary>
    /// Stays white until the first OnCollide call overwrites it.
    /// </summary>
    private Color tint = Color.White;

    public DriftingOrb(Vector2 position) : base(position)
    {
    }

    public DriftingOrb(Vector2 position, int id) : base(position, id)
    {
    }

    public override void OnCreated()
    {
        Category = 48;
        Priority = 0;
        Label = ResourceStrings.GetString(1092258079);
        SetFrame(2);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        // Vents is the list OnStart counts to decide useAltColor, so the orb must be added here
        // before OnStart runs.
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Vents.Add(this);
        // Only when the scene is already loaded does OnStart run here and IsMoving get set. Before
        // loading, neither happens in this method.
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    private void PickTarget()
    {
        // With the default bounds this is 704 + NextRandom(250) for x and 200 + NextRandom(530)
        // for y.
        targetX = minX + GameUtilities.NextRandom(GameUtilities.ToInt(maxX - minX));
        targetY = minY + GameUtilities.NextRandom(GameUtilities.ToInt(maxY - minY));
    }

    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // The first random point becomes the start position and the second becomes the first
            // destination, so the orb appears somewhere in the rectangle and starts moving at
            // once.
            PickTarget();
            X = targetX;
            Y = targetY;
            PickTarget();
            speed = minSpeed + GameUtilities.NextRandom(GameUtilities.ToInt(speedRange));
            MoveTowards(targetX, targetY, speed);
            // OnCreated adds the orb to Vents before calling this, so the count includes
            // itself. Only the orb that sees exactly two takes the second colour set.
            if (GameState.currentScene.Vents.Count == 2)
            {
                useAltColor = true;
            }
        }
    }

    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // Arrival counts as being within one step. With speed 4 and 3.5 units left, a new
            // target and a new speed are chosen in place of a step that would reach or pass the
            // old target.
            if (ClampedDistance(targetX, targetY) <= speed)
            {
                PickTarget();
                speed = minSpeed + GameUtilities.NextRandom(GameUtilities.ToInt(speedRange));
                MoveTowards(targetX, targetY, speed);
            }
            // The frame timer, scale and tint are copied from GameSettings on every qualifying
            // call, so changes made on the options screen show up immediately.
            FrameTimer = GameSettings.CounterBeta;
            // The counter is divided down to a scale factor. For example, CounterAlpha 100 gives
            // 100 / 100 / 4 = 0.25, and 200 gives 0.5.
            float scale = GameSettings.CounterAlpha / 100f / 4f;
            ScaleX = scale;
            ScaleY = scale;
            if (!useAltColor)
            {
                tint = new Color(GameSettings.CounterGamma, GameSettings.CounterDelta, GameSettings.CounterEpsilon);
                return;
            }
            tint = new Color(GameSettings.CounterZeta, GameSettings.CounterEta, GameSettings.CounterTheta);
        }
    }

    public override void DrawAnimated(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 8)
        {
            if (Animated)
            {
                // Draws with the FrameTimer, ScaleX, ScaleY and tint values that OnCollide last
                // set.
                GameUtilities.DrawTileWithAlpha(GetFrame(), FrameTimer, X, Y, ScaleX, ScaleY, 0f, tint, 1f);
            }
        }
    }
}

public sealed class ProgressGate : MenuButton2
{
    public ProgressGate(Vector2 position) : base(position)
    {
    }

    public ProgressGate(Vector2 position, int id) : base(position, id)
    {
    }

    public override void OnCreated()
    {
        Category = 15;
        Priority = 0;
        Label = ResourceStrings.GetString(1092258048);
        SetFrame(7);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }
        GameState.currentScene.TileList.Add(this);
        // Unlike DriftingOrb, the gate registers in both Signs and Cannons.
        GameState.currentScene.Signs.Add(this);
        GameState.currentScene.Cannons.Add(this);
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    public override void OnStart(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // RequiredMode is cleared before the base class start logic runs.
            RequiredMode = false;
            base.OnStart(0, true);
        }
    }

    public override void OnEnter(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 56)
        {
            // Every release of pad button 1 reaches base.OnEnter, whether or not the gate was
            // touched and pressed.
            if (GameUtilities.IsPadButtonReleased(1))
            {
                if (IsTouched && IsPressed)
                {
                    // Scene 2 needs CurrentState equal to StateEditCode, scenes 3 to 5 always pass, and
                    // scene 6 needs currentMode equal to ModeList. Other scene indexes never select. FlagNu
                    // is set whether or not the check passed.
                    switch (MouseHelper.GetCurrentSceneIndex())
                    {
                        case 2:
                            // This reads Pickups[0], so in scene 2 the scene must hold at least
                            // one pickup.
                            if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode)
                            {
                                IsSelected = true;
                            }
                            break;
                        case 3:
                        case 4:
                        case 5:
                            IsSelected = true;
                            break;
                        case 6:
                            if (GameState.currentScene.Platforms[0].currentMode == GameState.currentScene.Platforms[0].ModeList)
                            {
                                IsSelected = true;
                            }
                            break;
                    }
                    GameSettings.FlagNu = true;
                    // Clearing IsPressed means one press can select only once.
                    IsPressed = false;
                }
                base.OnEnter(56, true);
            }
        }
    }

    public override void OnCollide(int eventIndex, bool inherited)
    {
        if (eventIndex == -1 || eventIndex == 0)
        {
            // Only scene 2 hides the gate, and only until CurrentState is StateEditCode or StateMenu.
            // Other scenes leave Animated unchanged.
            if (MouseHelper.GetCurrentSceneIndex() == 2)
            {
                // Pickups[0] is read here too, so scene 2 needs a pickup for this check.
                if (GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode || GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateMenu)
                {
                    Animated = true;
                    return;
                }
                Animated = false;
            }
        }
    }
}
