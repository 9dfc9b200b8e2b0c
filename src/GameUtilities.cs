using System;
using System.Globalization;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// The game's runtime helpers: numbers and text, drawing into the current room's sprite batch,
/// keyboard, mouse and pad input from what the pollers keep, sounds and object creation.
/// </summary>
public static partial class GameUtilities
{
    /// <summary>
    /// The object class of each category number 0 to 51, the Category each one sets when created.
    /// </summary>
    private static readonly Type[] ObjectKinds = new Type[]
    {
        typeof(FrameOverlay), typeof(MainMenuScreen), typeof(PuzzleScreen), typeof(OptionsScreen),
        typeof(HighScoreScreen), typeof(ScoreHistoryScreen), typeof(Actor), typeof(OptionsMenu),
        typeof(RicochetSpawner), typeof(HomingChaser), typeof(FadingEffect), typeof(Bouncer),
        typeof(ValueReadout), typeof(LinkedSlider), typeof(ToggleButton), typeof(ProgressGate),
        typeof(CenteredSprite), typeof(PendingSlot), typeof(MenuButton2), typeof(PlayerUnit),
        typeof(PulseUnit), typeof(CenteredButton), typeof(CenteredPanel), typeof(SpikeUnit),
        typeof(TrapUnit), typeof(TimedTrapUnit), typeof(ActionButton), typeof(StartButton),
        typeof(ShieldUnit), typeof(ActorSprite), typeof(ChainedUnit), typeof(SwitchUnit),
        typeof(HoldUnit), typeof(RelayUnit), typeof(BurstUnit), typeof(PanelControl),
        typeof(StatSliderTwo), typeof(StatSliderThree), typeof(StatSliderFive), typeof(FirstOptionButton),
        typeof(SecondOptionButton), typeof(StatSliderOne), typeof(StatSliderFour), typeof(StatSliderSix),
        typeof(LeadGuardUnit), typeof(ConfirmButton), typeof(MenuButton), typeof(GlowUnit),
        typeof(DriftingOrb), typeof(FadeOutSprite), typeof(ScrollingCredits), typeof(TimedPickup)
    };

    /// <summary>
    /// Draw state. The starting values are the ones MenuButton2 restores after drawing its label:
    /// alignment 0 and 0, font 1 and black.
    /// </summary>
    private static Color drawColor = Color.Black;
    private static int drawFont = 1;
    private static int textAlignX;
    private static int textAlignY;

    /// <summary>
    /// One white pixel, stretched and tinted for boxes and lines.
    /// </summary>
    private static Texture2D whitePixel;

    #region Numbers and text

    public static float AbsValue(float v)
    {
        return Math.Abs(v);
    }

    /// <summary>
    /// Direction from the first point to the second in degrees, 0 to 360, counter-clockwise on
    /// screen: Y grows downward, so (0, 0) to (0, -10) gives 90, the same sense as SetAngle.
    /// </summary>
    public static double AngleBetween(object x1, object y1, object x2, object y2)
    {
        double angle = 57.29577951308232 * Math.Atan2(-(Convert.ToDouble(y2) - Convert.ToDouble(y1)), Convert.ToDouble(x2) - Convert.ToDouble(x1));
        if (angle < 0.0)
        {
            angle += 360.0;
        }
        return angle;
    }

    public static float DistanceBetween(object x1, object y1, object x2, object y2)
    {
        return (float)Distance(Convert.ToDouble(x1), Convert.ToDouble(y1), Convert.ToDouble(x2), Convert.ToDouble(y2));
    }

    public static double Distance(double x1, double y1, double x2, double y2)
    {
        return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
    }

    public static double MinOf(params double[] values)
    {
        return values.Min();
    }

    public static double MaxOf(params double[] values)
    {
        return values.Max();
    }

    /// <summary>
    /// A random value from 0 up to, but not including, max.
    /// </summary>
    public static float NextRandom(int max)
    {
        return (float)(GameState.random.NextDouble() * max);
    }

    /// <summary>
    /// Rounds to the nearest whole number, as Convert.ToInt32 does.
    /// </summary>
    public static int ToInt(double v)
    {
        return Convert.ToInt32(v);
    }

    public static float ToSingle(double v)
    {
        return (float)v;
    }

    public static double ToNumber(double v)
    {
        return v;
    }

    /// <summary>
    /// Invariant text, so the saved values read back the same on every machine: true gives "True",
    /// which Convert.ToBoolean reads back.
    /// </summary>
    public static string ToText(object v)
    {
        return Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    public static double RoundValue(double v)
    {
        return Math.Round(v);
    }

    public static double FloorValue(double v)
    {
        return Math.Floor(v);
    }

    /// <summary>
    /// The character code of the first letter, e.g. "A" gives 65, the key code of the A key.
    /// </summary>
    public static int GetCharCode(string s)
    {
        return s[0];
    }

    #endregion

    #region Objects and rooms

    /// <summary>
    /// Makes an object of the given category at (x, y). It registers itself with the current
    /// scene when created.
    /// </summary>
    public static GameObject CreateObjectByKind(float x, float y, int kind)
    {
        return (GameObject)Activator.CreateInstance(ObjectKinds[kind], new Vector2(x, y));
    }

    /// <summary>
    /// As CreateObjectByKind, for the objects a room places when it loads, each with its fixed id.
    /// </summary>
    public static void SpawnObject(float x, float y, int kind, int id)
    {
        Activator.CreateInstance(ObjectKinds[kind], new Vector2(x, y), id);
    }

    /// <summary>
    /// Asks for a switch to the given room. The running room's Update carries it out through
    /// GameState.SwitchScene and puts requestedSceneIndex back to -1337.
    /// </summary>
    public static void SetPendingCode(int code)
    {
        GameState.requestedSceneIndex = code;
    }

    #endregion

    #region Drawing

    public static void SetDrawColor(Color c)
    {
        drawColor = c;
    }

    /// <summary>
    /// Selects Fonts.AllFonts[font], so 0 is Font01.
    /// </summary>
    public static void SetFont(int font)
    {
        drawFont = font;
    }

    /// <summary>
    /// 0 puts the text's left edge at x, 1 its centre and 2 its right edge.
    /// </summary>
    public static void SetTextAlignX(int align)
    {
        textAlignX = align;
    }

    /// <summary>
    /// 0 puts the text's top at y, 1 its middle and 2 its bottom.
    /// </summary>
    public static void SetTextAlignY(int align)
    {
        textAlignY = align;
    }

    public static void DrawTextAt(float x, float y, string text)
    {
        // As draw_text, an unset string (an empty high-score name slot) draws nothing.
        if (text == null)
            return;
        SpriteFont font = Fonts.AllFonts[drawFont];
        Vector2 size = font.MeasureString(text);
        Vector2 viewPosition;
        Vector2 viewScale;
        GetView(out viewPosition, out viewScale);
        GameState.currentScene.SpriteBatch.DrawString(font, text, (new Vector2(x, y) - viewPosition) * viewScale, drawColor, 0f, new Vector2(size.X * textAlignX / 2f, size.Y * textAlignY / 2f), viewScale, SpriteEffects.None, 0f);
    }

    public static void DrawTile(int sprite, float subImage, float x, float y)
    {
        DrawTileWithAlpha(sprite, subImage, x, y, 1f, 1f, 0f, Color.White, 1f);
    }

    /// <summary>
    /// Draws sub-image floor(subImage) of sprite (an index into SpriteLibrary.Sprites) with its
    /// origin at (x, y), scaled, turned counter-clockwise by rotation degrees and tinted. Frame n
    /// sits n frame widths to the right of the sheet's left edge; the sub-image wraps at the frame
    /// count.
    /// </summary>
    public static void DrawTileWithAlpha(int sprite, float subImage, float x, float y, float scaleX, float scaleY, float rotation, Color color, float alpha)
    {
        SpriteEntry entry = SpriteLibrary.Sprites[sprite];
        int frame = (int)Math.Floor(subImage) % entry.Layer;
        Rectangle source = new Rectangle(frame * entry.Columns, 0, entry.Columns, entry.Rows);
        Vector2 viewPosition;
        Vector2 viewScale;
        GetView(out viewPosition, out viewScale);
        GameState.currentScene.SpriteBatch.Draw(entry.Sheet.Texture, (new Vector2(x, y) - viewPosition) * viewScale, source, color * alpha, GameState.ToRotation(rotation), entry.Position, new Vector2(scaleX, scaleY) * viewScale, SpriteEffects.None, 0f);
    }

    /// <summary>
    /// Stretches the sprite's frame over the box at (x, y), width by height, and draws its left
    /// amount/total part in the draw colour. A progress bar draws 100 of 100 first and then the
    /// live pair over it.
    /// </summary>
    public static void DrawTextureSlice(int x, int y, int width, int height, float amount, float total, int sprite, int subImage)
    {
        SpriteEntry entry = SpriteLibrary.Sprites[sprite];
        Rectangle source = new Rectangle(subImage * entry.Columns, 0, (int)(entry.Columns * amount / total), entry.Rows);
        Vector2 viewPosition;
        Vector2 viewScale;
        GetView(out viewPosition, out viewScale);
        GameState.currentScene.SpriteBatch.Draw(entry.Sheet.Texture, (new Vector2(x, y) - viewPosition) * viewScale, source, drawColor, 0f, Vector2.Zero, new Vector2((float)width / entry.Columns, (float)height / entry.Rows) * viewScale, SpriteEffects.None, 0f);
    }

    /// <summary>
    /// A box from (x1, y1) to (x2, y2) in the draw colour: only its one-pixel edges when outline is
    /// true, filled when it is false.
    /// </summary>
    public static void DrawBoxOutline(float x1, float y1, float x2, float y2, bool outline)
    {
        if (outline)
        {
            DrawBoxThickOutline(x1, y1, x2, y2, 1);
            return;
        }
        DrawPixels(x1, y1, x2 - x1, y2 - y1);
    }

    /// <summary>
    /// The edges of the box from (x1, y1) to (x2, y2), thickness pixels wide inside it, in the draw
    /// colour.
    /// </summary>
    public static void DrawBoxThickOutline(float x1, float y1, float x2, float y2, int thickness)
    {
        DrawPixels(x1, y1, x2 - x1, thickness);
        DrawPixels(x1, y2 - thickness, x2 - x1, thickness);
        DrawPixels(x1, y1, thickness, y2 - y1);
        DrawPixels(x2 - thickness, y1, thickness, y2 - y1);
    }

    /// <summary>
    /// A line from (x1, y1) to (x2, y2), thickness pixels wide, in the draw colour.
    /// </summary>
    public static void DrawThickLine(float x1, float y1, float x2, float y2, int thickness)
    {
        Vector2 start = new Vector2(x1, y1);
        Vector2 end = new Vector2(x2, y2);
        Vector2 viewPosition;
        Vector2 viewScale;
        GetView(out viewPosition, out viewScale);
        Vector2 portStart = (start - viewPosition) * viewScale;
        Vector2 portEnd = (end - viewPosition) * viewScale;
        // The pixel's origin is the middle of its left edge, so the line is centred on the two
        // points.
        GameState.currentScene.SpriteBatch.Draw(GetWhitePixel(), portStart, null, drawColor, (float)Math.Atan2(portEnd.Y - portStart.Y, portEnd.X - portStart.X), new Vector2(0f, 0.5f), new Vector2(Vector2.Distance(portStart, portEnd), thickness), SpriteEffects.None, 0f);
    }

    /// <summary>
    /// The white pixel stretched over the box at (x, y), width by height, in the draw colour.
    /// </summary>
    private static void DrawPixels(float x, float y, float width, float height)
    {
        Vector2 viewPosition;
        Vector2 viewScale;
        GetView(out viewPosition, out viewScale);
        GameState.currentScene.SpriteBatch.Draw(GetWhitePixel(), (new Vector2(x, y) - viewPosition) * viewScale, null, drawColor, 0f, Vector2.Zero, new Vector2(width, height) * viewScale, SpriteEffects.None, 0f);
    }

    /// <summary>
    /// Made once, from the graphics device of the current room's sprite batch.
    /// </summary>
    private static Texture2D GetWhitePixel()
    {
        if (whitePixel == null)
        {
            whitePixel = new Texture2D(GameState.currentScene.SpriteBatch.GraphicsDevice, 1, 1);
            whitePixel.SetData(new Color[] { Color.White });
        }
        return whitePixel;
    }

    /// <summary>
    /// The view being drawn. Timer holds its index while a room draws its views, and is -1 when the
    /// room is drawn without views, where room and port coordinates are the same. As in
    /// SpriteDrawer.DrawSprite, a room position minus the view's corner is scaled from the view's
    /// size to its port's size.
    /// </summary>
    public static void GetView(out Vector2 viewPosition, out Vector2 viewScale)
    {
        Level scene = GameState.currentScene;
        if (scene.Timer != -1)
        {
            Rectangle area = scene.Particles[scene.Timer].Bounds;
            Viewport port = scene.Particles[scene.Timer].Viewport;
            viewPosition = new Vector2(area.X, area.Y);
            viewScale = new Vector2((float)port.Width / area.Width, (float)port.Height / area.Height);
            return;
        }
        viewPosition = Vector2.Zero;
        viewScale = Vector2.One;
    }

    #endregion

    #region Input

    /// <summary>
    /// True on the update a key goes down. InputPoller relies on this: a direction "fires at once
    /// when IsKeyHeld reports it" and repeats while IsKeyPressed stays true. key is a Windows key
    /// code, which is also the value of XNA's Keys.
    /// </summary>
    public static bool IsKeyHeld(int key)
    {
        bool held;
        bool pressed;
        ReadKey(key, out held, out pressed);
        return pressed;
    }

    /// <summary>
    /// True while a key is down (see IsKeyHeld).
    /// </summary>
    public static bool IsKeyPressed(int key)
    {
        bool held;
        bool pressed;
        ReadKey(key, out held, out pressed);
        return held;
    }

    /// <summary>
    /// The keys the game reads, from KeyboardPoller's fields of the last PollKeys call. Other keys
    /// read as up.
    /// </summary>
    private static void ReadKey(int key, out bool held, out bool pressed)
    {
        switch (key)
        {
            case (int)Keys.Left: held = KeyboardPoller.LeftKeyHeld; pressed = KeyboardPoller.LeftKeyPressed; return;
            case (int)Keys.Right: held = KeyboardPoller.RightKeyHeld; pressed = KeyboardPoller.RightKeyPressed; return;
            case (int)Keys.Up: held = KeyboardPoller.UpKeyHeld; pressed = KeyboardPoller.UpKeyPressed; return;
            case (int)Keys.Down: held = KeyboardPoller.DownKeyHeld; pressed = KeyboardPoller.DownKeyPressed; return;
            case (int)Keys.Enter: held = KeyboardPoller.EnterKeyHeld; pressed = KeyboardPoller.EnterKeyPressed; return;
            case (int)Keys.Space: held = KeyboardPoller.SpaceKeyHeld; pressed = KeyboardPoller.SpaceKeyPressed; return;
            case (int)Keys.Back: held = KeyboardPoller.BackspaceKeyHeld; pressed = KeyboardPoller.BackspaceKeyPressed; return;
            case (int)Keys.Escape: held = KeyboardPoller.EscapeKeyHeld; pressed = KeyboardPoller.EscapeKeyPressed; return;
            // 16 is the Windows code for either shift key; KeyboardPoller tracks the left one.
            case 16: held = KeyboardPoller.LeftShiftKeyHeld; pressed = KeyboardPoller.LeftShiftKeyPressed; return;
            case (int)Keys.D0: held = KeyboardPoller.Digit0KeyHeld; pressed = KeyboardPoller.Digit0KeyPressed; return;
            case (int)Keys.D1: held = KeyboardPoller.Digit1KeyHeld; pressed = KeyboardPoller.Digit1KeyPressed; return;
            case (int)Keys.D2: held = KeyboardPoller.Digit2KeyHeld; pressed = KeyboardPoller.Digit2KeyPressed; return;
            case (int)Keys.D3: held = KeyboardPoller.Digit3KeyHeld; pressed = KeyboardPoller.Digit3KeyPressed; return;
            case (int)Keys.D4: held = KeyboardPoller.Digit4KeyHeld; pressed = KeyboardPoller.Digit4KeyPressed; return;
            case (int)Keys.D5: held = KeyboardPoller.Digit5KeyHeld; pressed = KeyboardPoller.Digit5KeyPressed; return;
            case (int)Keys.D6: held = KeyboardPoller.Digit6KeyHeld; pressed = KeyboardPoller.Digit6KeyPressed; return;
            case (int)Keys.D7: held = KeyboardPoller.Digit7KeyHeld; pressed = KeyboardPoller.Digit7KeyPressed; return;
            case (int)Keys.D8: held = KeyboardPoller.Digit8KeyHeld; pressed = KeyboardPoller.Digit8KeyPressed; return;
            case (int)Keys.D9: held = KeyboardPoller.Digit9KeyHeld; pressed = KeyboardPoller.Digit9KeyPressed; return;
            case (int)Keys.A: held = KeyboardPoller.LetterAKeyHeld; pressed = KeyboardPoller.LetterAKeyPressed; return;
            case (int)Keys.B: held = KeyboardPoller.LetterBKeyHeld; pressed = KeyboardPoller.LetterBKeyPressed; return;
            case (int)Keys.C: held = KeyboardPoller.LetterCKeyHeld; pressed = KeyboardPoller.LetterCKeyPressed; return;
            case (int)Keys.D: held = KeyboardPoller.LetterDKeyHeld; pressed = KeyboardPoller.LetterDKeyPressed; return;
            case (int)Keys.E: held = KeyboardPoller.LetterEKeyHeld; pressed = KeyboardPoller.LetterEKeyPressed; return;
            case (int)Keys.F: held = KeyboardPoller.LetterFKeyHeld; pressed = KeyboardPoller.LetterFKeyPressed; return;
            case (int)Keys.G: held = KeyboardPoller.LetterGKeyHeld; pressed = KeyboardPoller.LetterGKeyPressed; return;
            case (int)Keys.H: held = KeyboardPoller.LetterHKeyHeld; pressed = KeyboardPoller.LetterHKeyPressed; return;
            case (int)Keys.I: held = KeyboardPoller.LetterIKeyHeld; pressed = KeyboardPoller.LetterIKeyPressed; return;
            case (int)Keys.J: held = KeyboardPoller.LetterJKeyHeld; pressed = KeyboardPoller.LetterJKeyPressed; return;
            case (int)Keys.K: held = KeyboardPoller.LetterKKeyHeld; pressed = KeyboardPoller.LetterKKeyPressed; return;
            case (int)Keys.L: held = KeyboardPoller.LetterLKeyHeld; pressed = KeyboardPoller.LetterLKeyPressed; return;
            case (int)Keys.M: held = KeyboardPoller.LetterMKeyHeld; pressed = KeyboardPoller.LetterMKeyPressed; return;
            case (int)Keys.N: held = KeyboardPoller.LetterNKeyHeld; pressed = KeyboardPoller.LetterNKeyPressed; return;
            case (int)Keys.O: held = KeyboardPoller.LetterOKeyHeld; pressed = KeyboardPoller.LetterOKeyPressed; return;
            case (int)Keys.P: held = KeyboardPoller.LetterPKeyHeld; pressed = KeyboardPoller.LetterPKeyPressed; return;
            case (int)Keys.Q: held = KeyboardPoller.LetterQKeyHeld; pressed = KeyboardPoller.LetterQKeyPressed; return;
            case (int)Keys.R: held = KeyboardPoller.LetterRKeyHeld; pressed = KeyboardPoller.LetterRKeyPressed; return;
            case (int)Keys.S: held = KeyboardPoller.LetterSKeyHeld; pressed = KeyboardPoller.LetterSKeyPressed; return;
            case (int)Keys.T: held = KeyboardPoller.LetterTKeyHeld; pressed = KeyboardPoller.LetterTKeyPressed; return;
            case (int)Keys.U: held = KeyboardPoller.LetterUKeyHeld; pressed = KeyboardPoller.LetterUKeyPressed; return;
            case (int)Keys.V: held = KeyboardPoller.LetterVKeyHeld; pressed = KeyboardPoller.LetterVKeyPressed; return;
            case (int)Keys.W: held = KeyboardPoller.LetterWKeyHeld; pressed = KeyboardPoller.LetterWKeyPressed; return;
            case (int)Keys.X: held = KeyboardPoller.LetterXKeyHeld; pressed = KeyboardPoller.LetterXKeyPressed; return;
            case (int)Keys.Y: held = KeyboardPoller.LetterYKeyHeld; pressed = KeyboardPoller.LetterYKeyPressed; return;
            case (int)Keys.Z: held = KeyboardPoller.LetterZKeyHeld; pressed = KeyboardPoller.LetterZKeyPressed; return;
        }
        held = false;
        pressed = false;
    }

    /// <summary>
    /// Mouse button 1, the left one, as MouseInput.Update last saw it: down now.
    /// </summary>
    public static bool IsPadButtonDown(int button)
    {
        return button == 1 && MouseInput.LeftWasDown;
    }

    public static bool IsPadButtonPressed(int button)
    {
        return button == 1 && MouseInput.LeftPressed;
    }

    public static bool IsPadButtonReleased(int button)
    {
        return button == 1 && MouseInput.LeftReleased;
    }

    /// <summary>
    /// True on the update a button of pad 1 to 4 goes down. Buttons 362 to 365 are the D-pad left,
    /// right, up and down, 366 A, 367 B, 369 Y, 371 Start and 372 Back: A or Start confirms and B
    /// or Back goes back.
    /// </summary>
    public static bool IsPlayerButtonPressed(int button, int pad)
    {
        int playerIndex = pad - 1;
        switch (button)
        {
            case 362:
                return GamePadInput.IsDPadLeftPressed(playerIndex);
            case 363:
                return GamePadInput.IsDPadRightPressed(playerIndex);
            case 364:
                return GamePadInput.IsDPadUpPressed(playerIndex);
            case 365:
                return GamePadInput.IsDPadDownPressed(playerIndex);
            case 366:
                return GamePadInput.IsAPressed(playerIndex);
            case 367:
                return GamePadInput.IsBPressed(playerIndex);
            case 369:
                return GamePadInput.IsYPressed(playerIndex);
            case 371:
                return GamePadInput.IsStartPressed(playerIndex);
            case 372:
                return GamePadInput.IsBackPressed(playerIndex);
        }
        return false;
    }

    /// <summary>
    /// An axis of pad 1 to 4: 720 and 721 the left stick's X and Y, 722 and 723 the right stick's,
    /// from -1 to 1 with Y positive up, and 725 the right trigger, from 0 to 1.
    /// </summary>
    public static float GetStickValue(int axis, int pad)
    {
        int playerIndex = pad - 1;
        switch (axis)
        {
            case 720:
                return GamePadInput.LeftThumbStickX(playerIndex);
            case 721:
                return GamePadInput.LeftThumbStickY(playerIndex);
            case 722:
                return GamePadInput.RightThumbStickX(playerIndex);
            case 723:
                return GamePadInput.RightThumbStickY(playerIndex);
            case 725:
                return GamePadInput.RightTrigger(playerIndex);
        }
        return 0f;
    }

    #endregion

    #region Sound

    /// <summary>
    /// Starts a new instance of the sound at its volume. The instance is kept in
    /// SoundLibrary.Sounds until GameState.CleanupSounds disposes it after it stops.
    /// </summary>
    public static void PlaySound(int sound)
    {
        SoundCue cue = GetSoundCue(sound);
        SoundEffectInstance instance = cue.Effect.CreateInstance();
        instance.Volume = cue.Volume;
        SoundLibrary.Sounds.Add(new SoundCue2(sound, cue.Name, instance, cue.Category));
        instance.Play();
    }

    public static void StopSoundImmediately(int sound)
    {
        foreach (SoundCue2 playing in SoundLibrary.Sounds)
        {
            if (playing.SoundId == sound)
            {
                playing.SoundInstance.Stop(true);
            }
        }
    }

    public static bool IsSoundPlaying(int sound)
    {
        foreach (SoundCue2 playing in SoundLibrary.Sounds)
        {
            if (playing.SoundId == sound && playing.SoundInstance.State == SoundState.Playing)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Volume from 0 to 1, for later plays and for the instances already playing.
    /// </summary>
    public static void SetSoundVolume(int sound, float volume)
    {
        GetSoundCue(sound).Volume = volume;
        foreach (SoundCue2 playing in SoundLibrary.Sounds)
        {
            if (playing.SoundId == sound)
            {
                playing.SoundInstance.Volume = volume;
            }
        }
    }

    public static float GetSoundVolume(int sound)
    {
        return GetSoundCue(sound).Volume;
    }

    private static SoundCue GetSoundCue(int sound)
    {
        switch (sound)
        {
            case 0:
                return SoundLibrary.SoundSlot0;
            case 1:
                return SoundLibrary.SoundSlot1;
            case 2:
                return SoundLibrary.SoundSlot2;
            case 3:
                return SoundLibrary.SoundSlot3;
            case 4:
                return SoundLibrary.SoundSlot4;
            case 5:
                return SoundLibrary.SoundSlot5;
            case 6:
                return SoundLibrary.SoundSlot6;
            case 7:
                return SoundLibrary.SoundSlot7;
            case 8:
                return SoundLibrary.SoundSlot8;
            case 9:
                return SoundLibrary.SoundSlot9;
            case 10:
                return SoundLibrary.SoundSlot10;
            case 11:
                return SoundLibrary.SoundSlot11;
            case 12:
                return SoundLibrary.SoundSlot12;
            case 13:
                return SoundLibrary.SoundSlot13;
            case 14:
                return SoundLibrary.SoundSlot14;
            case 15:
                return SoundLibrary.SoundSlot15;
            case 16:
                return SoundLibrary.SoundSlot16;
        }
        return null;
    }

    #endregion
}
