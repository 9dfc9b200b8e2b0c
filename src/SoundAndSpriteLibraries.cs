/*
 * Loads fixed sets of sound effects and sprite sheets through the game's content manager into
 * numbered static slots, and defines menu buttons that track hover and press state and draw
 * themselves. A button reads pad button 1 and either the mouse position or scene projectiles that
 * overlap it. SoundLibrary.LoadSounds and SpriteLibrary.LoadSprites both need
 * GameState.Window.Content to be ready, and the sprite loader also appends every entry to a list
 * whose index matches its slot number. MenuButton2 registers itself with scene lists when created,
 * and its event methods are driven by event ids, where -1 runs every branch in written order. The
 * two option buttons reuse that press logic and, on each completed click, step one letter field on
 * Pickups[0] through the range 65 to 90. SpriteDrawer draws one region of a registered sprite
 * sheet, scaled from the scene's view into its port.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Pairs a playable SoundEffectInstance with a numeric id, a name and a caption string.
/// </summary>
public sealed class SoundCue2
{
    /// <summary>
    /// The instance handed to the constructor; SoundCue2 itself never plays, stops or disposes it.
    /// </summary>
    public Microsoft.Xna.Framework.Audio.SoundEffectInstance SoundInstance;

    public string SoundName;

    public int SoundId;

    /// <summary>
    /// The single constructor always assigns Caption, so this initial lookup is overwritten on
    /// every instance; it uses the same key that sound slots 0 to 3 and 6 pass as their caption.
    /// </summary>
    public string Caption = ResourceStrings.GetString(1092266719);

    /// <summary>
    /// Stores the four arguments as given; nothing here checks the id range or a null instance.
    /// </summary>
    public SoundCue2(int id, string name, Microsoft.Xna.Framework.Audio.SoundEffectInstance instance, string caption)
    {
        SoundInstance = instance;
        SoundName = name;
        SoundId = id;
        Caption = caption;
    }
}

/// <summary>
/// Holds the game's sound cues in seventeen named static fields filled by LoadSounds.
/// </summary>
public static class SoundLibrary
{
    /// <summary>
    /// Slots 0 to 16 stay null until LoadSounds runs, and the number in each field name equals the
    /// id passed to its SoundCue.
    /// </summary>
    public static SoundCue SoundSlot0;

    public static SoundCue SoundSlot1;

    public static SoundCue SoundSlot2;

    public static SoundCue SoundSlot3;

    public static SoundCue SoundSlot4;

    public static SoundCue SoundSlot5;

    public static SoundCue SoundSlot6;

    public static SoundCue SoundSlot7;

    public static SoundCue SoundSlot8;

    public static SoundCue SoundSlot9;

    public static SoundCue SoundSlot10;

    public static SoundCue SoundSlot11;

    public static SoundCue SoundSlot12;

    public static SoundCue SoundSlot13;

    public static SoundCue SoundSlot14;

    public static SoundCue SoundSlot15;

    public static SoundCue SoundSlot16;

    public static System.Collections.Generic.List<SoundCue2> Sounds = new System.Collections.Generic.List<SoundCue2>();
    /// <summary>
    /// Builds each cue with its slot number as id, a name string, the SoundEffect loaded under an
    /// asset name string, the constant pair 0 and 1, and one of two caption keys. Each call
    /// replaces whatever a slot held, so running it again swaps in new SoundCue objects, while
    /// XNA's ContentManager hands back the cached SoundEffect for an asset name it has already
    /// loaded. A failed load throws from Content.Load, which stops the method and leaves the later
    /// slots unchanged.
    /// </summary>
    public static void LoadSounds()
    {
        SoundSlot0 = new SoundCue(0, ResourceStrings.GetString(1092266706), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092266681)), 0f, 1f, ResourceStrings.GetString(1092266719));
        SoundSlot1 = new SoundCue(1, ResourceStrings.GetString(1092266653), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092266635)), 0f, 1f, ResourceStrings.GetString(1092266719));
        SoundSlot2 = new SoundCue(2, ResourceStrings.GetString(1092266606), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092266588)), 0f, 1f, ResourceStrings.GetString(1092266719));
        SoundSlot3 = new SoundCue(3, ResourceStrings.GetString(1092266571), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092266552)), 0f, 1f, ResourceStrings.GetString(1092266719));
        // Slots 4, 5 and 7 to 16 pass a second caption key, while slots 0 to 3 and 6 use the
        // first.
        SoundSlot4 = new SoundCue(4, ResourceStrings.GetString(1092266534), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092266513)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot5 = new SoundCue(5, ResourceStrings.GetString(1092267485), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267468)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot6 = new SoundCue(6, ResourceStrings.GetString(1092267442), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267423)), 0f, 1f, ResourceStrings.GetString(1092266719));
        SoundSlot7 = new SoundCue(7, ResourceStrings.GetString(1092267393), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267376)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot8 = new SoundCue(8, ResourceStrings.GetString(1092267350), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267329)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot9 = new SoundCue(9, ResourceStrings.GetString(1092267303), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267286)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot10 = new SoundCue(10, ResourceStrings.GetString(1092267252), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267239)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot11 = new SoundCue(11, ResourceStrings.GetString(1092267205), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267188)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot12 = new SoundCue(12, ResourceStrings.GetString(1092267162), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267141)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot13 = new SoundCue(13, ResourceStrings.GetString(1092267115), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267098)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot14 = new SoundCue(14, ResourceStrings.GetString(1092267064), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267051)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot15 = new SoundCue(15, ResourceStrings.GetString(1092267017), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092268024)), 0f, 1f, ResourceStrings.GetString(1092267511));
        SoundSlot16 = new SoundCue(16, ResourceStrings.GetString(1092267998), GameState.Window.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(ResourceStrings.GetString(1092267977)), 0f, 1f, ResourceStrings.GetString(1092267511));
    }
}

/// <summary>
/// Holds 38 sprite entries in the static fields SpriteSlot0 to SpriteSlot37, plus an ordered list
/// of the same objects.
/// </summary>
public static class SpriteLibrary
{
    public static SpriteEntry SpriteSlot0;

    public static SpriteEntry SpriteSlot1;

    public static SpriteEntry SpriteSlot2;

    public static SpriteEntry SpriteSlot3;

    public static SpriteEntry SpriteSlot4;

    public static SpriteEntry SpriteSlot5;

    public static SpriteEntry SpriteSlot6;

    public static SpriteEntry SpriteSlot7;

    public static SpriteEntry SpriteSlot8;

    public static SpriteEntry SpriteSlot9;

    public static SpriteEntry SpriteSlot10;

    public static SpriteEntry SpriteSlot11;

    public static SpriteEntry SpriteSlot12;

    public static SpriteEntry SpriteSlot13;

    public static SpriteEntry SpriteSlot14;

    public static SpriteEntry SpriteSlot15;

    public static SpriteEntry SpriteSlot16;

    public static SpriteEntry SpriteSlot17;

    public static SpriteEntry SpriteSlot18;

    public static SpriteEntry SpriteSlot19;

    public static SpriteEntry SpriteSlot20;

    public static SpriteEntry SpriteSlot21;

    public static SpriteEntry SpriteSlot22;

    public static SpriteEntry SpriteSlot23;

    public static SpriteEntry SpriteSlot24;

    public static SpriteEntry SpriteSlot25;

    public static SpriteEntry SpriteSlot26;

    public static SpriteEntry SpriteSlot27;

    public static SpriteEntry SpriteSlot28;

    public static SpriteEntry SpriteSlot29;

    public static SpriteEntry SpriteSlot30;

    public static SpriteEntry SpriteSlot31;

    public static SpriteEntry SpriteSlot32;

    public static SpriteEntry SpriteSlot33;

    public static SpriteEntry SpriteSlot34;

    public static SpriteEntry SpriteSlot35;

    public static SpriteEntry SpriteSlot36;

    public static SpriteEntry SpriteSlot37;

    /// <summary>
    /// Filled only by LoadSprites, in slot order, so after one call Sprites[n] is SpriteSlotn for n
    /// from 0 to 37; a second call appends another 38 entries, and index n still returns the first
    /// set.
    /// </summary>
    public static System.Collections.Generic.List<SpriteEntry> Sprites = new System.Collections.Generic.List<SpriteEntry>();
    /// <summary>
    /// Each entry gets its slot number as id, a Vector2, a SpriteSheet loaded under an asset name
    /// string, two integer sizes, a Vector4, a count, a flag and null. Only slot 0 passes true for
    /// the flag. A failed Content.Load throws and stops the method, so the list then holds only the
    /// entries added before it.
    /// </summary>
    public static void LoadSprites()
    {
        // For many entries the Vector2 is half of the two sizes, and the Vector4 runs from 0,0 to
        // one less than each size: here 120 is 240 / 2 and 239 is 240 - 1.
        SpriteSlot0 = new SpriteEntry(0, new Microsoft.Xna.Framework.Vector2(120f, 120f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267951)), 240, 240, new Microsoft.Xna.Framework.Vector4(0f, 0f, 239f, 239f), 1, true, null);
        Sprites.Add(SpriteSlot0);
        SpriteSlot1 = new SpriteEntry(1, new Microsoft.Xna.Framework.Vector2(120f, 120f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267916)), 240, 241, new Microsoft.Xna.Framework.Vector4(0f, 0f, 239f, 240f), 1, false, null);
        Sprites.Add(SpriteSlot1);
        // This entry breaks that pattern: its Vector4 is 48,48,80,80 inside a 128 by 128 size, and
        // its count is 12.
        SpriteSlot2 = new SpriteEntry(2, new Microsoft.Xna.Framework.Vector2(64f, 64f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267890)), 128, 128, new Microsoft.Xna.Framework.Vector4(48f, 48f, 80f, 80f), 12, false, null);
        Sprites.Add(SpriteSlot2);
        SpriteSlot3 = new SpriteEntry(3, new Microsoft.Xna.Framework.Vector2(64f, 9f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267862)), 128, 18, new Microsoft.Xna.Framework.Vector4(0f, 0f, 127f, 17f), 1, false, null);
        Sprites.Add(SpriteSlot3);
        SpriteSlot4 = new SpriteEntry(4, new Microsoft.Xna.Framework.Vector2(9f, 8f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267835)), 18, 16, new Microsoft.Xna.Framework.Vector4(0f, 0f, 17f, 15f), 3, false, null);
        Sprites.Add(SpriteSlot4);
        SpriteSlot5 = new SpriteEntry(5, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267806)), 115, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 114f, 31f), 3, false, null);
        Sprites.Add(SpriteSlot5);
        SpriteSlot6 = new SpriteEntry(6, new Microsoft.Xna.Framework.Vector2(4f, 4f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267765)), 8, 8, new Microsoft.Xna.Framework.Vector4(0f, 0f, 7f, 7f), 1, false, null);
        Sprites.Add(SpriteSlot6);
        SpriteSlot7 = new SpriteEntry(7, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267737)), 249, 69, new Microsoft.Xna.Framework.Vector4(0f, 0f, 248f, 68f), 3, false, null);
        Sprites.Add(SpriteSlot7);
        SpriteSlot8 = new SpriteEntry(8, new Microsoft.Xna.Framework.Vector2(400f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267708)), 800, 275, new Microsoft.Xna.Framework.Vector4(0f, 0f, 799f, 274f), 1, false, null);
        Sprites.Add(SpriteSlot8);
        SpriteSlot9 = new SpriteEntry(9, new Microsoft.Xna.Framework.Vector2(33f, 49f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267674)), 86, 78, new Microsoft.Xna.Framework.Vector4(0f, 0f, 85f, 77f), 1, false, null);
        Sprites.Add(SpriteSlot9);
        SpriteSlot10 = new SpriteEntry(10, new Microsoft.Xna.Framework.Vector2(40f, 40f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267639)), 80, 80, new Microsoft.Xna.Framework.Vector4(0f, 0f, 79f, 79f), 1, false, null);
        Sprites.Add(SpriteSlot10);
        SpriteSlot11 = new SpriteEntry(11, new Microsoft.Xna.Framework.Vector2(40f, 40f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267604)), 80, 80, new Microsoft.Xna.Framework.Vector4(0f, 0f, 79f, 79f), 1, false, null);
        Sprites.Add(SpriteSlot11);
        SpriteSlot12 = new SpriteEntry(12, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267573)), 249, 69, new Microsoft.Xna.Framework.Vector4(0f, 0f, 248f, 68f), 3, false, null);
        Sprites.Add(SpriteSlot12);
        SpriteSlot13 = new SpriteEntry(13, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267544)), 249, 69, new Microsoft.Xna.Framework.Vector4(0f, 0f, 248f, 68f), 3, false, null);
        Sprites.Add(SpriteSlot13);
        // Slots 14, 16, 17 and 18 do not follow the 0 to size-minus-one rule: their sizes mix 32
        // and 33, and the Vector4 starts at 1 on one axis for slots 14 and 18, so each must be
        // read as written.
        SpriteSlot14 = new SpriteEntry(14, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268540)), 32, 33, new Microsoft.Xna.Framework.Vector4(0f, 1f, 31f, 32f), 3, false, null);
        Sprites.Add(SpriteSlot14);
        SpriteSlot15 = new SpriteEntry(15, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268515)), 115, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 114f, 31f), 3, false, null);
        Sprites.Add(SpriteSlot15);
        SpriteSlot16 = new SpriteEntry(16, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268476)), 32, 33, new Microsoft.Xna.Framework.Vector4(0f, 0f, 31f, 31f), 3, false, null);
        Sprites.Add(SpriteSlot16);
        SpriteSlot17 = new SpriteEntry(17, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268449)), 33, 33, new Microsoft.Xna.Framework.Vector4(0f, 0f, 31f, 31f), 3, false, null);
        Sprites.Add(SpriteSlot17);
        SpriteSlot18 = new SpriteEntry(18, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268420)), 33, 32, new Microsoft.Xna.Framework.Vector4(1f, 0f, 32f, 32f), 3, false, null);
        Sprites.Add(SpriteSlot18);
        SpriteSlot19 = new SpriteEntry(19, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268394)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot19);
        SpriteSlot20 = new SpriteEntry(20, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268348)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot20);
        SpriteSlot21 = new SpriteEntry(21, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268305)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot21);
        SpriteSlot22 = new SpriteEntry(22, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268265)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot22);
        SpriteSlot23 = new SpriteEntry(23, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268220)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot23);
        SpriteSlot24 = new SpriteEntry(24, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268174)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot24);
        SpriteSlot25 = new SpriteEntry(25, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268128)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot25);
        SpriteSlot26 = new SpriteEntry(26, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268085)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot26);
        SpriteSlot27 = new SpriteEntry(27, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268045)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot27);
        SpriteSlot28 = new SpriteEntry(28, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092269024)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot28);
        SpriteSlot29 = new SpriteEntry(29, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268978)), 461, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 460f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot29);
        SpriteSlot30 = new SpriteEntry(30, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268938)), 115, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 114f, 31f), 3, false, null);
        Sprites.Add(SpriteSlot30);
        SpriteSlot31 = new SpriteEntry(31, new Microsoft.Xna.Framework.Vector2(40f, 40f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268900)), 80, 80, new Microsoft.Xna.Framework.Vector4(0f, 0f, 79f, 79f), 1, false, null);
        Sprites.Add(SpriteSlot31);
        SpriteSlot32 = new SpriteEntry(32, new Microsoft.Xna.Framework.Vector2(16f, 16f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268869)), 32, 32, new Microsoft.Xna.Framework.Vector4(0f, 0f, 31f, 31f), 1, false, null);
        Sprites.Add(SpriteSlot32);
        // Slot 33 passes zero for both sizes, for every Vector4 component and for the count.
        SpriteSlot33 = new SpriteEntry(33, new Microsoft.Xna.Framework.Vector2(0f, 0f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092267005)), 0, 0, new Microsoft.Xna.Framework.Vector4(0f, 0f, 0f, 0f), 0, false, null);
        Sprites.Add(SpriteSlot33);
        // Slots 34 to 37 keep the half-size Vector2 (256 of 512) but pass an all-zero Vector4.
        SpriteSlot34 = new SpriteEntry(34, new Microsoft.Xna.Framework.Vector2(256f, 256f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268839)), 512, 512, new Microsoft.Xna.Framework.Vector4(0f, 0f, 0f, 0f), 1, false, null);
        Sprites.Add(SpriteSlot34);
        SpriteSlot35 = new SpriteEntry(35, new Microsoft.Xna.Framework.Vector2(256f, 256f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268810)), 512, 512, new Microsoft.Xna.Framework.Vector4(0f, 0f, 0f, 0f), 1, false, null);
        Sprites.Add(SpriteSlot35);
        SpriteSlot36 = new SpriteEntry(36, new Microsoft.Xna.Framework.Vector2(256f, 256f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268777)), 512, 512, new Microsoft.Xna.Framework.Vector4(0f, 0f, 0f, 0f), 1, false, null);
        Sprites.Add(SpriteSlot36);
        SpriteSlot37 = new SpriteEntry(37, new Microsoft.Xna.Framework.Vector2(256f, 256f), GameState.Window.Content.Load<SpriteSheetRuntime.SpriteSheet>(ResourceStrings.GetString(1092268748)), 512, 512, new Microsoft.Xna.Framework.Vector4(0f, 0f, 0f, 0f), 1, false, null);
        Sprites.Add(SpriteSlot37);
    }
}

/// <summary>
/// Holds the data for one animation track: a sprite kind, a frame index and size, a speed, loop
/// counters and a list of frame numbers.
/// </summary>
public sealed class AnimationTrack
{
    public int SpriteKind;

    public int Frame;

    public int Width;

    public int Height;

    public int Elapsed;

    public int Speed;

    public int Loops;

    public int TotalLoops;

    /// <summary>
    /// Each track creates its own empty list, so adding frames to one track never changes another.
    /// </summary>
    public System.Collections.Generic.List<int> Frames;

    /// <summary>
    /// Sets the four passed values and zeros Elapsed, Loops and Frame; TotalLoops is not assigned
    /// and keeps the int default of 0.
    /// </summary>
    public AnimationTrack(int spriteKind, int width, int height, int speed)
    {
        SpriteKind = spriteKind;
        Width = width;
        Height = height;
        Speed = speed;
        Elapsed = 0;
        Loops = 0;
        Frame = 0;
        Frames = new System.Collections.Generic.List<int>();
    }
}

/// <summary>
/// A clickable menu element driven by the GameObject event methods. A press comes from pad button 1
/// over its area or while a projectile touches it, hover comes from the mouse or the first
/// projectile position, and drawing uses FrameTimer as the state value.
/// </summary>
public class MenuButton2 : GameObject
{
    public bool IsPressed;

    /// <summary>
    /// Set in OnCollide from the mouse or first projectile position. It chooses the frame value,
    /// and in the option buttons it decides whether a release anywhere clears the press.
    /// </summary>
    public bool IsHovered;

    public bool IsSelected;

    /// <summary>
    /// Cleared at the start of each OnTimer call and set again there when a projectile overlaps, so
    /// it only holds for the current tick.
    /// </summary>
    public bool IsTouched;

    public float MouseX;

    public float MouseY;

    public int Variant;

    /// <summary>
    /// Compared with GameSettings.IsPaused to decide Animated: the button is enabled only when the
    /// two are equal, unless AlwaysEnabled is set.
    /// </summary>
    public bool RequiredMode;

    public bool AlwaysEnabled;

    /// <summary>
    /// When true, DrawAnimated draws only the tile and skips the caption text.
    /// </summary>
    public bool IsStatic;

    /// <summary>
    /// Field initializers run before any constructor body, the base one included, so Serial holds
    /// the value returned when the object is built.
    /// </summary>
    public int Serial = MouseHelper.GetCurrentSceneIndex();

    /// <summary>
    /// Drawn centred on the button in TextColor by DrawAnimated, unless IsStatic is set.
    /// </summary>
    public string Caption = ResourceStrings.GetString(1092269265);

    public Microsoft.Xna.Framework.Color TextColor = Microsoft.Xna.Framework.Color.White;

    /// <summary>
    /// Only OnTimer changes it.
    /// </summary>
    private int tickCounter;

    public MenuButton2(Microsoft.Xna.Framework.Vector2 position) : base(position)
    {
    }

    public MenuButton2(Microsoft.Xna.Framework.Vector2 position, int id) : base(position, id)
    {
    }

    /// <summary>
    /// Sets the GameObject defaults for this button kind with no sprite frame (-1), captures the
    /// starting position and joins the scene lists.
    /// </summary>
    public override void OnCreated()
    {
        Category = 18;
        Priority = 0;
        Label = ResourceStrings.GetString(1092269255);
        SetFrame(-1);
        SetFrameOverride(-1);
        Visible = false;
        FrameStep = 1f;
        X = Position.X;
        Y = Position.Y;
        // Radius and Deceleration take the starting X, and Weight and TurnRate the starting Y;
        // OnTimer later moves the button back to Deceleration and TurnRate when a solid projectile
        // touches it.
        Radius = X;
        Weight = Y;
        Deceleration = X;
        TurnRate = Y;
        Solid = false;
        Animated = true;
        tickCounter = 0;

        // Sets every entry of Slots to 0, whatever its length.
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i] = 0;
        }

        // The button is added to both TileList and Cannons, so removing it means removing it from
        // both lists.
        GameState.currentScene.TileList.Add(this);
        GameState.currentScene.Cannons.Add(this);

        // If the scene is already loaded, the start event runs now with -1; otherwise this method
        // neither calls OnStart nor sets IsMoving.
        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    /// <summary>
    /// Event 0 or -1 sets FrameStep to 0 and computes Animated, which gates both press paths in
    /// OnEnter and all drawing. Example: with RequiredMode false and the game not paused the result
    /// is true; once the game pauses it becomes false unless AlwaysEnabled is set.
    /// </summary>
    public override void OnStart(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            FrameStep = 0f;
            Animated = RequiredMode == GameSettings.IsPaused || AlwaysEnabled;
        }
    }

    /// <summary>
    /// Each branch runs for its own event id or for -1, in written order, so a -1 call can set and
    /// clear IsPressed in the same pass.
    /// </summary>
    public override void OnEnter(int eventId, bool inherited)
    {
        // Event 4 sets IsPressed and clears GameSettings.FlagPi. That needs a press of pad button
        // 1 with the mouse point inside, the cursor shown, the button enabled and the subtitle
        // string matching.
        if (eventId == -1 || eventId == 4)
        {
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible() && Animated && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            {
                IsPressed = true;
                GameSettings.FlagPi = false;
            }
        }

        if (eventId == -1 || eventId == 7)
        {
            // Event 7 clears the press only when the release happens over the button; event 56
            // below clears it for a release anywhere.
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY))
            {
                IsPressed = false;
            }
        }

        if (eventId == -1 || eventId == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1))
            {
                IsPressed = false;
            }
        }

        // Event 53 is the projectile path: OnTimer sets IsTouched when a scene projectile overlaps
        // the button, so a press then counts without the mouse.
        if (eventId == -1 || eventId == 53)
        {
            if (GameUtilities.IsPadButtonPressed(1) && IsTouched && Animated)
            {
                IsPressed = true;
                GameSettings.FlagPi = false;
            }
        }
    }

    /// <summary>
    /// Recomputes Animated on every event 0. When the subtitle matches, it also updates IsHovered
    /// and the FrameTimer value that DrawAnimated passes on.
    /// </summary>
    public override void OnCollide(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            Animated = RequiredMode == GameSettings.IsPaused || AlwaysEnabled;

            if (GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
            {
                if (GameUtilities.IsPadButtonReleased(1))
                {
                    IsPressed = false;
                }

                // The box runs from X,Y to X plus GetSpriteColumn and Y plus GetSpriteRow, and the
                // comparisons below are strict: with X at 100 and a column of 50, a point at 100
                // or 150 is not hovering but one at 101 is.
                float left = X;
                float top = Y;
                float right = X + GetSpriteColumn();
                float bottom = Y + GetSpriteRow();

                // While the mouse is hidden, hover follows the first scene cursor, so the scene
                // must then have at least one entry in Projectiles.
                if (!MouseHelper.GetMouseVisible())
                {
                    MouseX = GameState.currentScene.Projectiles[0].X;
                    MouseY = GameState.currentScene.Projectiles[0].Y;
                }
                else
                {
                    MouseX = MouseHelper.mouseDeltaX;
                    MouseY = MouseHelper.mouseDeltaY;
                }

                if (MouseX > left && MouseX < right && MouseY > top && MouseY < bottom)
                {
                    IsHovered = true;
                }
                else
                {
                    IsHovered = false;
                }

                // Later assignments win: 0 when idle, 1 when hovered, 2 when pressed or selected,
                // and pressed or selected give 2 even with no hover.
                FrameTimer = 0f;

                if (IsHovered)
                {
                    FrameTimer = 1f;
                }

                if (IsPressed)
                {
                    FrameTimer = 2f;
                }

                if (IsSelected)
                {
                    FrameTimer = 2f;
                }
            }
        }
    }

    /// <summary>
    /// Runs the base timer first, then clears IsTouched so it reflects only overlaps found in this
    /// call.
    /// </summary>
    public override void OnTimer(int eventId, bool inherited)
    {
        base.OnTimer(eventId, inherited);
        IsTouched = false;
        tickCounter++;

        // tickCounter goes from 0 to 1 and straight back to 0, so the next check depends only on
        // the subtitle.
        if (tickCounter > 0)
        {
            tickCounter = 0;
        }

        if (tickCounter == 0 && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594))
        {
            if (eventId == -1 || eventId == 9)
            {
                // Each pass links this button and the projectile through their Parent fields.
                // After the loop Parent is the last projectile, and with an empty list Parent
                // keeps its earlier value.
                for (int i = 0; i < GameState.currentScene.Projectiles.Count; i++)
                {
                    Parent = GameState.currentScene.Projectiles[i];
                    GameState.currentScene.Projectiles[i].Parent = this;

                    if (Collision.Intersects(this, Parent))
                    {
                        // A solid projectile pushes the button back to the coordinates stored in
                        // Deceleration and TurnRate, and Position is updated to match.
                        if (Parent.Solid)
                        {
                            X = Deceleration;
                            Y = TurnRate;
                            Position.X = X;
                            Position.Y = Y;
                        }

                        // Any overlap, solid or not, marks the button touched so event 53 can
                        // press it.
                        IsTouched = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws only on event 8 or -1 and only while Animated, passing FrameTimer as the second
    /// DrawTileWithAlpha argument.
    /// </summary>
    public override void DrawAnimated(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 8)
        {
            if (Animated)
            {
                if (!IsStatic)
                {
                    GameUtilities.DrawTileWithAlpha(GetFrame(), FrameTimer, X, Y, 1f, 1f, 0f, Microsoft.Xna.Framework.Color.White, 1f);
                    GameUtilities.SetTextAlignX(1);
                    GameUtilities.SetTextAlignY(1);
                    GameUtilities.SetFont(6);
                    GameUtilities.SetDrawColor(TextColor);
                    // Centres the caption by aligning both axes to 1 at half of GetSpriteColumn
                    // and GetSpriteRow from X and Y.
                    float textX = X + GetSpriteColumn() / 2;
                    float textY = Y + GetSpriteRow() / 2;
                    GameUtilities.DrawTextAt(textX, textY, Caption);
                    // Resets alignment to 0, the font to 1 and the colour to black afterwards, so
                    // later text drawing does not inherit the caption settings.
                    GameUtilities.SetTextAlignX(0);
                    GameUtilities.SetTextAlignY(0);
                    GameUtilities.SetFont(1);
                    GameUtilities.SetDrawColor(Microsoft.Xna.Framework.Color.Black);
                }
                else
                {
                    GameUtilities.DrawTileWithAlpha(GetFrame(), FrameTimer, X, Y, 1f, 1f, 0f, Microsoft.Xna.Framework.Color.White, 1f);
                }
            }
        }
    }
}

/// <summary>
/// Draws a rectangle of one registered sprite sheet at a scene position and depth.
/// </summary>
public sealed class SpriteDrawer
{
    public int Alpha;

    public Microsoft.Xna.Framework.Vector2 Position;

    public int SpriteIndex;

    /// <summary>
    /// Added to the SpriteSpec's Scale to find the top-left corner of the source rectangle in the
    /// sheet.
    /// </summary>
    public Microsoft.Xna.Framework.Vector2 Offset;

    public int Width;

    public int Height;

    public int Depth;

    public SpriteDrawer(int spriteIndex, Microsoft.Xna.Framework.Vector2 offset, int width, int height, Microsoft.Xna.Framework.Vector2 position, int depth, int alpha)
    {
        SpriteIndex = spriteIndex;
        Position = position;
        Offset = offset;
        Width = width;
        Height = height;
        Depth = depth;
        Alpha = alpha;
    }

    /// <summary>
    /// Picks a view and a port size, maps the position and size from view units to port units, then
    /// issues one SpriteBatch.Draw call.
    /// </summary>
    public void DrawSprite()
    {
        int viewX, viewY, viewWidth, viewHeight, portWidth, portHeight;

        // A Timer other than -1 is used as an index into currentScene.Particles, whose Bounds give
        // the view and whose Viewport gives the port, so it must then be a valid index.
        if (GameState.nextScene.Timer != -1)
        {
            viewX = GameState.currentScene.Particles[GameState.nextScene.Timer].Bounds.X;
            viewY = GameState.currentScene.Particles[GameState.nextScene.Timer].Bounds.Y;
            viewWidth = GameState.currentScene.Particles[GameState.nextScene.Timer].Bounds.Width;
            viewHeight = GameState.currentScene.Particles[GameState.nextScene.Timer].Bounds.Height;
            portWidth = GameState.currentScene.Particles[GameState.nextScene.Timer].Viewport.Width;
            portHeight = GameState.currentScene.Particles[GameState.nextScene.Timer].Viewport.Height;
        }
        else
        {
            // Without that index the view and the port are both the scene size, so the scale
            // factors are 1 and positions pass through unchanged.
            viewX = 0;
            viewY = 0;
            viewWidth = GameState.currentScene.Width;
            viewHeight = GameState.currentScene.Height;
            portWidth = GameState.currentScene.Width;
            portHeight = GameState.currentScene.Height;
        }

        SpriteSpec spec = SpriteRegistry.Entries[SpriteIndex];
        Microsoft.Xna.Framework.Graphics.Texture2D texture = spec.Sheet.Texture;
        // Example: an Offset of 10,0 with a Scale of 64,32 reads a Width by Height block starting
        // at 74,32 of the sheet texture.
        Microsoft.Xna.Framework.Rectangle source = new Microsoft.Xna.Framework.Rectangle((int)Offset.X + (int)spec.Scale.X, (int)Offset.Y + (int)spec.Scale.Y, Width, Height);
        Microsoft.Xna.Framework.Vector2 origin = new Microsoft.Xna.Framework.Vector2(0f, 0f);
        int drawWidth = Width;
        int drawHeight = Height;
        // Each coordinate is scaled by port over view and shifted by the scaled view origin, each
        // term truncated to int. With port 800, view 400, viewX 100 and Position.X 150, x is 300 -
        // 200 = 100, and a Width of 32 becomes 64. The colour is white, the origin 0,0, and the
        // depth comes from GameState.ScaleDepth(Depth).
        GameState.currentScene.SpriteBatch.Draw(texture, new Microsoft.Xna.Framework.Rectangle((int)(Position.X * portWidth / viewWidth) - (int)((float)viewX * portWidth / viewWidth), (int)(Position.Y * portHeight / viewHeight) - (int)((float)viewY * portHeight / viewHeight), (int)(drawWidth * 1f * portWidth / viewWidth), (int)(drawHeight * 1f * portHeight / viewHeight)), new System.Nullable<Microsoft.Xna.Framework.Rectangle>(source), Microsoft.Xna.Framework.Color.White, GameState.ToRotation(0f), origin, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, GameState.ScaleDepth(Depth));
    }
}

/// <summary>
/// An option button that advances Pickups[0]'s FirstLetter by one letter on each completed click.
/// </summary>
public sealed class FirstOptionButton : MenuButton2
{
    public FirstOptionButton(Microsoft.Xna.Framework.Vector2 position) : base(position)
    {
    }

    public FirstOptionButton(Microsoft.Xna.Framework.Vector2 position, int id) : base(position, id)
    {
    }

    /// <summary>
    /// Same setup as MenuButton2.OnCreated but with category 39 and frame 14, and it also joins
    /// Gates. base.OnCreated is not called, so tickCounter keeps its default of 0.
    /// </summary>
    public override void OnCreated()
    {
        Category = 39;
        Priority = 0;
        Label = ResourceStrings.GetString(1092268662);
        SetFrame(14);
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
        GameState.currentScene.Gates.Add(this);
        GameState.currentScene.Cannons.Add(this);

        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    /// <summary>
    /// IsStatic hides the caption in DrawAnimated, and X is centred from the scene width, 75 left
    /// of SecondOptionButton: a width of 800 and a column of 32 give 400 - 75 + 16 - 32 = 309. The
    /// base start with 0 then computes Animated, which OnCollide later replaces.
    /// </summary>
    public override void OnStart(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            IsStatic = true;
            X = GameState.currentScene.Width / 2 - 75 + GetSpriteColumn() / 2 - 32;
            Y = 463f;
            base.OnStart(0, true);
        }
    }

    public override void OnEnter(int eventId, bool inherited)
    {
        // The release-anywhere branch is forwarded only when the button is not hovered, so a
        // release over it keeps IsPressed set for the event 7 branch that follows in a -1 call.
        if (eventId == -1 || eventId == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !IsHovered)
            {
                base.OnEnter(56, true);
            }
        }

        if (eventId == -1 || eventId == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                // The IsPressed set at press time is what turns this release into a completed
                // click; base.OnEnter(7) then clears it, so one click moves the letter by exactly
                // one.
                if (IsPressed)
                {
                    GameState.currentScene.Pickups[0].FirstLetter++;

                    // Wraps at 90 back to 65: 89 becomes 90, while 90 becomes 91 and then 65.
                    if (GameState.currentScene.Pickups[0].FirstLetter > 90)
                    {
                        GameState.currentScene.Pickups[0].FirstLetter = 65;
                    }
                }

                base.OnEnter(7, true);
            }
        }

        if (eventId == -1 || eventId == 4)
        {
            // Forwards the press to the base, whose event 4 branch adds the cursor, Animated and
            // subtitle checks before setting IsPressed. Event 53 is never forwarded, so a touching
            // projectile cannot press these buttons.
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY))
            {
                base.OnEnter(4, true);
            }
        }
    }

    public override void OnCollide(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            base.OnCollide(0, true);
            // This replaces the Animated value that base.OnCollide just set, so RequiredMode and
            // AlwaysEnabled have no lasting effect on these buttons. They stay enabled only while
            // Pickups[0]'s CurrentState equals its StateEditCode and the subtitle check holds. The base hover
            // and frame update has already run with the earlier value.
            Animated = GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594);
        }
    }
}

/// <summary>
/// Same as FirstOptionButton, but it cycles Pickups[0]'s SecondLetter and sits 75 further right.
/// </summary>
public sealed class SecondOptionButton : MenuButton2
{
    public SecondOptionButton(Microsoft.Xna.Framework.Vector2 position) : base(position)
    {
    }

    public SecondOptionButton(Microsoft.Xna.Framework.Vector2 position, int id) : base(position, id)
    {
    }

    /// <summary>
    /// Matches FirstOptionButton.OnCreated except for category 40, its label key, and joining
    /// Levers instead of Gates.
    /// </summary>
    public override void OnCreated()
    {
        Category = 40;
        Priority = 0;
        Label = ResourceStrings.GetString(1092268612);
        SetFrame(14);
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
        GameState.currentScene.Levers.Add(this);
        GameState.currentScene.Cannons.Add(this);

        if (GameState.currentScene.IsLoaded)
        {
            OnStart(-1, false);
            IsMoving = true;
        }
    }

    /// <summary>
    /// X drops FirstOptionButton's 75 shift: a width of 800 and a column of 32 give 400 + 16 - 32 =
    /// 384, which is 75 right of 309.
    /// </summary>
    public override void OnStart(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            IsStatic = true;
            X = GameState.currentScene.Width / 2 + GetSpriteColumn() / 2 - 32;
            Y = 463f;
            base.OnStart(0, true);
        }
    }

    /// <summary>
    /// Same release, click and press handling as FirstOptionButton, applied to SecondLetter.
    /// </summary>
    public override void OnEnter(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 56)
        {
            if (GameUtilities.IsPadButtonReleased(1) && !IsHovered)
            {
                base.OnEnter(56, true);
            }
        }

        if (eventId == -1 || eventId == 7)
        {
            if (GameUtilities.IsPadButtonReleased(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY) && MouseHelper.GetMouseVisible())
            {
                if (IsPressed)
                {
                    // Wraps from 'Z' back to 'A' below, in the same way as FirstLetter.
                    GameState.currentScene.Pickups[0].SecondLetter++;

                    if (GameState.currentScene.Pickups[0].SecondLetter > 90)
                    {
                        GameState.currentScene.Pickups[0].SecondLetter = 65;
                    }
                }

                base.OnEnter(7, true);
            }
        }

        if (eventId == -1 || eventId == 4)
        {
            if (GameUtilities.IsPadButtonPressed(1) && Collision.ContainsPoint(this, MouseHelper.mouseDeltaX, MouseHelper.mouseDeltaY))
            {
                base.OnEnter(4, true);
            }
        }
    }

    public override void OnCollide(int eventId, bool inherited)
    {
        if (eventId == -1 || eventId == 0)
        {
            // As in FirstOptionButton, the base hover update runs first, and Animated is then
            // replaced by the Pickups[0] state and subtitle check.
            base.OnCollide(0, true);
            Animated = GameState.currentScene.Pickups[0].CurrentState == GameState.currentScene.Pickups[0].StateEditCode && GameSettings.LocalizedSubtitle == ResourceStrings.GetString(1092265594);
        }
    }
}
