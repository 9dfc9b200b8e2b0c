/*
 * Loads 34 sprite fonts through the game window's content manager, keeping each in its own static
 * field and also in AllFonts in load order. Asset names come from ResourceStrings by numeric id
 * rather than from literals. LoadFonts must run after GameState.Window and its content manager
 * exist and before anything reads a font, and it ends by making the first font the game's default.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Every member is static, so one set of loaded fonts is shared by all code that reads these fields
/// or the list.
/// </summary>
public static class Fonts
{
	#region Fields

	/// <summary>
	/// Font01 through Font34 stay null until LoadFonts assigns them, so reading one earlier yields
	/// null.
	/// </summary>
	public static SpriteFont Font01;
	public static SpriteFont Font02;
	public static SpriteFont Font03;
	public static SpriteFont Font04;
	public static SpriteFont Font05;
	public static SpriteFont Font06;
	public static SpriteFont Font07;
	public static SpriteFont Font08;
	public static SpriteFont Font09;
	public static SpriteFont Font10;
	public static SpriteFont Font11;
	public static SpriteFont Font12;
	public static SpriteFont Font13;
	public static SpriteFont Font14;
	public static SpriteFont Font15;
	public static SpriteFont Font16;
	public static SpriteFont Font17;
	public static SpriteFont Font18;
	public static SpriteFont Font19;
	public static SpriteFont Font20;
	public static SpriteFont Font21;
	public static SpriteFont Font22;
	public static SpriteFont Font23;
	public static SpriteFont Font24;
	public static SpriteFont Font25;
	public static SpriteFont Font26;
	public static SpriteFont Font27;
	public static SpriteFont Font28;
	public static SpriteFont Font29;
	public static SpriteFont Font30;
	public static SpriteFont Font31;
	public static SpriteFont Font32;
	public static SpriteFont Font33;
	public static SpriteFont Font34;

	/// <summary>
	/// LoadFonts fills this in field order, so after one call on the empty list index 0 is Font01
	/// and index 33 is Font34. Each call appends, so a second call would leave 68 entries with
	/// every font listed twice.
	/// </summary>
	public static List<SpriteFont> AllFonts = new List<SpriteFont>();

	#endregion

	#region Methods

	/// <summary>
	/// Runs 34 load-then-append pairs in a fixed order, each asset name coming from
	/// ResourceStrings.GetString with its own id. If a Load throws, the exception leaves the method
	/// at that point: later fields stay null, AllFonts holds only the fonts loaded so far, and the
	/// default font is not set.
	/// </summary>
	public static void LoadFonts()
	{
		// Each pair stores the loaded font in its field first and then adds that same reference to
		// AllFonts, so the field and the list entry are one object.
		Font01 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264082));
		AllFonts.Add(Font01);
		Font02 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264050));
		AllFonts.Add(Font02);
		Font03 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264026));
		AllFonts.Add(Font03);
		Font04 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092263988));
		AllFonts.Add(Font04);
		Font05 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092263952));
		AllFonts.Add(Font05);
		Font06 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264951));
		AllFonts.Add(Font06);
		Font07 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264918));
		AllFonts.Add(Font07);
		Font08 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264894));
		AllFonts.Add(Font08);
		Font09 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264867));
		AllFonts.Add(Font09);
		Font10 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264839));
		AllFonts.Add(Font10);
		Font11 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264808));
		AllFonts.Add(Font11);
		Font12 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264777));
		AllFonts.Add(Font12);
		Font13 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264745));
		AllFonts.Add(Font13);
		Font14 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264713));
		AllFonts.Add(Font14);
		Font15 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264686));
		AllFonts.Add(Font15);
		Font16 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264653));
		AllFonts.Add(Font16);
		Font17 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264627));
		AllFonts.Add(Font17);
		Font18 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264584));
		AllFonts.Add(Font18);
		Font19 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264540));
		AllFonts.Add(Font19);
		Font20 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264500));
		AllFonts.Add(Font20);
		Font21 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092264473));
		AllFonts.Add(Font21);
		Font22 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265467));
		AllFonts.Add(Font22);
		Font23 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265435));
		AllFonts.Add(Font23);
		Font24 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265406));
		AllFonts.Add(Font24);
		Font25 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265369));
		AllFonts.Add(Font25);
		Font26 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265342));
		AllFonts.Add(Font26);
		Font27 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265311));
		AllFonts.Add(Font27);
		Font28 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265282));
		AllFonts.Add(Font28);
		Font29 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265245));
		AllFonts.Add(Font29);
		Font30 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265219));
		AllFonts.Add(Font30);
		Font31 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265194));
		AllFonts.Add(Font31);
		Font32 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265166));
		AllFonts.Add(Font32);
		Font33 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265129));
		AllFonts.Add(Font33);
		// After this step a first call has filled all 34 fields and the list holds 34 entries.
		Font34 = GameState.Window.Content.Load<SpriteFont>(ResourceStrings.GetString(1092265095));
		AllFonts.Add(Font34);
		// The first font is the default one, which the screen manager hands to screens.
		GameState.defaultFont = Font01;
	}

	#endregion

}
