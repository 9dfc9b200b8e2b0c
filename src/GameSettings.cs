/// <summary>
/// Holds game-wide settings, counters and sample lists as static fields that any code can read or
/// change. The static constructor gives most of them a starting value and runs once, before any
/// member is first used. Fields it does not assign keep the C# default of false, 0 or null. Three
/// setter and getter pairs turn a 0–100 percentage into the 0–1 volume of a group of sound channels
/// through GameUtilities. Each getter reads only one channel of its group, so it reports the
/// group's level only while the matching setter has kept those channels equal.
/// </summary>
public static class GameSettings
{
	/// <summary>
	/// Filled from ResourceStrings in the static constructor, as are LocalizedSubtitle and
	/// LocalizedFooter.
	/// </summary>
	public static string LocalizedTitle;
	public static string LocalizedSubtitle;
	public static bool IsPaused;
	public static bool IsMuted;
	/// <summary>
	/// Starts at 51.2, one twentieth of 1024, and PlayAreaHeight at 38.4, one twentieth of 768.
	/// </summary>
	public static float PlayAreaWidth;
	public static float PlayAreaHeight;
	/// <summary>
	/// Starts at 972.8, which is 1024 − 51.2, and WorldHeight at 729.6, which is 768 − 38.4.
	/// </summary>
	public static float WorldWidth;
	public static float WorldHeight;
	/// <summary>
	/// Starts at −1, a value no array or list index can take.
	/// </summary>
	public static int SelectedIndex;
	public static bool IsDebugMode;
	/// <summary>
	/// The static constructor never assigns FlagAlpha to FlagGamma or CounterAlpha to CounterIota,
	/// so they start at false and 0.
	/// </summary>
	public static bool FlagAlpha;
	public static bool FlagBeta;
	public static bool FlagGamma;
	public static int CounterAlpha;
	public static int CounterBeta;
	public static int CounterGamma;
	public static int CounterDelta;
	public static int CounterEpsilon;
	public static int CounterZeta;
	public static int CounterEta;
	public static int CounterTheta;
	public static int CounterIota;
	public static bool IsSoundEnabled;
	public static bool IsMusicEnabled;
	public static bool IsVibrationEnabled;
	public static int MaxLives;
	public static int MinScore;
	/// <summary>
	/// Each of the four color channels starts at 255.
	/// </summary>
	public static int ColorRed;
	public static int ColorGreen;
	public static int ColorBlue;
	public static int ColorAlpha;
	public static int OffsetX;
	public static int OffsetY;
	public static int ScaleFactor;
	/// <summary>
	/// Starts at 0, and MaxVolume at 100, the same range that the volume setters accept.
	/// </summary>
	public static float MinVolume;
	public static float MaxVolume;
	public static int BaseSpeed;
	public static int MaxOpacity;
	public static int MaxHealth;
	public static int TimeLimit;
	public static int BonusPoints;
	public static int ComboLimit;
	public static int StartStage;
	public static int StepSize;
	public static bool IsTutorialActive;
	public static string LocalizedFooter;
	public static string LastMessage;
	public static bool IsGameOver;
	public static int HighScoreCap;
	/// <summary>
	/// Starts at 85, with LowerBound at −85, symmetric about zero.
	/// </summary>
	public static int UpperBound;
	public static int LowerBound;
	public static System.Collections.Generic.List<float> SeriesOne;
	public static System.Collections.Generic.List<float> SeriesTwo;
	public static System.Collections.Generic.List<float> SeriesThree;
	public static System.Collections.Generic.List<float> SeriesFour;
	public static System.Collections.Generic.List<float> SeriesFive;
	public static System.Collections.Generic.List<float> SeriesSix;
	public static System.Collections.Generic.List<float> SeriesSeven;
	public static System.Collections.Generic.List<float> SeriesEight;
	public static System.Collections.Generic.List<float> SeriesNine;
	public static System.Collections.Generic.List<float> SeriesTen;
	public static System.Collections.Generic.List<float> SeriesEleven;
	public static System.Collections.Generic.List<float> SeriesTwelve;
	public static System.Collections.Generic.List<float> SeriesThirteen;
	public static System.Collections.Generic.List<float> SeriesFourteen;
	public static System.Collections.Generic.List<float> SeriesFifteen;
	public static System.Collections.Generic.List<float> SeriesSixteen;
	public static System.Collections.Generic.List<string> Labels;
	/// <summary>
	/// Starts empty, like Labels, Indices and the sixteen Series lists.
	/// </summary>
	public static System.Collections.Generic.List<System.DateTime> Timestamps;
	public static System.Collections.Generic.List<int> Indices;
	/// <summary>
	/// NameSlots, TimeSlots and CountSlots have 11 entries each. NameSlots entries start null,
	/// TimeSlots entries start at DateTime.MinValue, and CountSlots entries start at 0.
	/// </summary>
	public static string[] NameSlots;
	public static System.DateTime[] TimeSlots;
	public static int[] CountSlots;
	public static float ElapsedSeconds;
	public static float TotalSeconds;
	public static bool IsRunning;
	public static bool IsPending;
	public static bool FlagKappa;
	public static bool FlagLambda;
	public static bool FlagMu;
	public static bool FlagNu;
	public static bool FlagXi;
	public static bool FlagOmicron;
	public static bool FlagPi;
	public static bool FlagRho;
	public static bool IsEnabled;
	/// <summary>
	/// DelayOne to DelayFour each start at 20.0.
	/// </summary>
	public static double DelayOne;
	public static double DelayTwo;
	/// <summary>
	/// Each of the four sample arrays holds 5 entries, all starting at 0.
	/// </summary>
	public static double[] SpeedSamplesOne;
	public static double[] SpeedSamplesTwo;
	public static double[] SpeedSamplesThree;
	public static double[] SpeedSamplesFour;
	public static double DelayThree;
	public static double DelayFour;
	public static double AccumulatorOne;
	public static double AccumulatorTwo;
	public static bool IsLocked;
	public static int MaxCombo;
	/// <summary>
	/// OptionMinimum, OptionMaximum and the Group minimum and maximum pairs are not set by the
	/// static constructor and start at 0.
	/// </summary>
	public static int OptionMinimum;
	public static int OptionMaximum;
	public static int GroupOneMinimum;
	public static int GroupOneMaximum;
	public static int GroupTwoMinimum;
	public static int GroupTwoMaximum;
	public static int GroupThreeMinimum;
	public static int GroupThreeMaximum;
	public static int GroupFourMinimum;
	public static int GroupFourMaximum;
	public static int GroupFiveMinimum;
	public static int GroupFiveMaximum;
	public static int GroupSixMinimum;
	public static int GroupSixMaximum;
	/// <summary>
	/// None of the ActiveSetting fields is set by the static constructor, so each starts at 0 or
	/// false.
	/// </summary>
	public static int ActiveSetting1;
	public static bool ActiveSetting2;
	public static int ActiveSetting3;
	public static int ActiveSetting4;
	public static bool ActiveSetting5;
	public static int ActiveSetting6;
	public static int ActiveSetting7;
	public static bool ActiveSetting8;
	public static int ActiveSetting9;
	public static int ActiveSetting10;
	public static bool ActiveSetting11;
	public static int ActiveSetting12;
	public static int ActiveSetting13;
	public static bool ActiveSetting14;
	public static int ActiveSetting15;
	public static bool ActiveSetting16;
	public static int ActiveSetting17;
	public static int ActiveSetting18;
	/// <summary>
	/// No TimeAttack or ScoreAttack field is set by the static constructor, so each starts at 0 or
	/// false.
	/// </summary>
	public static int TimeAttackTarget;
	public static bool TimeAttackScaleEnabled;
	public static int TimeAttackScaleStart;
	public static int TimeAttackScaleEnd;
	public static bool TimeAttackRotationEnabled;
	public static int TimeAttackRotationStart;
	public static int TimeAttackRotationEnd;
	public static bool TimeAttackAlphaEnabled;
	public static int TimeAttackAlphaStart;
	public static int TimeAttackAlphaEnd;
	public static bool TimeAttackSpeedEnabled;
	public static int TimeAttackSpeedStart;
	public static int TimeAttackSpeedEnd;
	public static bool TimeAttackMoveEnabled;
	public static int TimeAttackMoveThreshold;
	public static bool TimeAttackTimeEnabled;
	public static int TimeAttackTimeStart;
	public static int TimeAttackTimeEnd;
	public static int ScoreAttackSeconds;
	public static int ScoreAttackTarget;
	public static int ScoreAttackScaleStart;
	public static int ScoreAttackScaleEnd;
	public static int ScoreAttackRotationStart;
	public static int ScoreAttackRotationEnd;
	public static int ScoreAttackAlphaStart;
	public static int ScoreAttackAlphaEnd;
	public static int ScoreAttackSpeedStart;
	public static int ScoreAttackSpeedEnd;
	public static int SliderMinimum;
	public static int SliderMaximum;
	/// <summary>
	/// Reports only channel 4, scaled to a percentage, so a volume of 0.5 reads as 50.
	/// </summary>
	public static float GetSfxVolume()
	{
		return GameUtilities.GetSoundVolume(4) * 100f;
	}
	/// <summary>
	/// Writes f / 100 to channels 4, 5 and 7 through 16, so 75 becomes 0.75 on each. A value
	/// outside 0–100 is ignored without notice, and so is NaN, because both comparisons are false
	/// for it.
	/// </summary>
	public static void SetSfxVolume(float f)
	{
		if (f >= 0f && f <= 100f)
		{
			GameUtilities.SetSoundVolume(4, f / 100f);
			GameUtilities.SetSoundVolume(5, f / 100f);
			GameUtilities.SetSoundVolume(7, f / 100f);
			GameUtilities.SetSoundVolume(8, f / 100f);
			GameUtilities.SetSoundVolume(9, f / 100f);
			GameUtilities.SetSoundVolume(10, f / 100f);
			GameUtilities.SetSoundVolume(11, f / 100f);
			GameUtilities.SetSoundVolume(12, f / 100f);
			GameUtilities.SetSoundVolume(13, f / 100f);
			GameUtilities.SetSoundVolume(14, f / 100f);
			GameUtilities.SetSoundVolume(15, f / 100f);
			GameUtilities.SetSoundVolume(16, f / 100f);
		}
	}
	/// <summary>
	/// Reports only channel 0, scaled by 100.
	/// </summary>
	public static float GetMusicVolume()
	{
		return GameUtilities.GetSoundVolume(0) * 100f;
	}
	/// <summary>
	/// Sets channels 0 and 1 together. Values outside 0–100 and NaN leave both unchanged.
	/// </summary>
	public static void SetMusicVolume(float f)
	{
		if (f >= 0f && f <= 100f)
		{
			GameUtilities.SetSoundVolume(0, f / 100f);
			GameUtilities.SetSoundVolume(1, f / 100f);
		}
	}
	/// <summary>
	/// Reports only channel 2, scaled by 100.
	/// </summary>
	public static float GetAmbientVolume()
	{
		return GameUtilities.GetSoundVolume(2) * 100f;
	}
	/// <summary>
	/// Sets channels 2, 3 and 6 together. Values outside 0–100 and NaN change nothing.
	/// </summary>
	public static void SetAmbientVolume(float f)
	{
		if (f >= 0f && f <= 100f)
		{
			GameUtilities.SetSoundVolume(2, f / 100f);
			GameUtilities.SetSoundVolume(3, f / 100f);
			GameUtilities.SetSoundVolume(6, f / 100f);
		}
	}
	/// <summary>
	/// Runs once, before the first use of any member of this class.
	/// </summary>
	static GameSettings()
	{
		GameSettings.LocalizedTitle = ResourceStrings.GetString(1092265605);
		GameSettings.LocalizedSubtitle = ResourceStrings.GetString(1092265594);
		GameSettings.IsPaused = false;
		GameSettings.IsMuted = false;
		GameSettings.PlayAreaWidth = 51.2f;
		GameSettings.PlayAreaHeight = 38.4f;
		GameSettings.WorldWidth = 972.8f;
		GameSettings.WorldHeight = 729.6f;
		// SelectedIndex starts at −1 here.
		GameSettings.SelectedIndex = -1;
		GameSettings.IsDebugMode = false;
		GameSettings.IsSoundEnabled = true;
		GameSettings.IsMusicEnabled = true;
		GameSettings.IsVibrationEnabled = true;
		// MaxLives starts at 150 and MinScore at 0.
		GameSettings.MaxLives = 150;
		GameSettings.MinScore = 0;
		GameSettings.ColorRed = 255;
		GameSettings.ColorGreen = 255;
		GameSettings.ColorBlue = 255;
		GameSettings.ColorAlpha = 255;
		GameSettings.OffsetX = 0;
		GameSettings.OffsetY = 0;
		GameSettings.ScaleFactor = 1;
		GameSettings.MinVolume = 0f;
		GameSettings.MaxVolume = 100f;
		GameSettings.BaseSpeed = 0;
		GameSettings.MaxOpacity = 255;
		GameSettings.MaxHealth = 100;
		// TimeLimit starts at 500 and ComboLimit at 10.
		GameSettings.TimeLimit = 500;
		GameSettings.BonusPoints = 0;
		GameSettings.ComboLimit = 10;
		GameSettings.StartStage = 0;
		GameSettings.StepSize = 1;
		GameSettings.IsTutorialActive = false;
		GameSettings.LocalizedFooter = ResourceStrings.GetString(1092265581);
		// Starts as the name the letters wrap over from, so name entry can read three letters.
		GameSettings.LastMessage = KeyBuilder.BuildKey(65, 65, 65);
		GameSettings.IsGameOver = false;
		GameSettings.HighScoreCap = 100;
		GameSettings.UpperBound = 85;
		GameSettings.LowerBound = -85;
		GameSettings.SeriesOne = new System.Collections.Generic.List<float>();
		GameSettings.SeriesTwo = new System.Collections.Generic.List<float>();
		GameSettings.SeriesThree = new System.Collections.Generic.List<float>();
		GameSettings.SeriesFour = new System.Collections.Generic.List<float>();
		GameSettings.SeriesFive = new System.Collections.Generic.List<float>();
		GameSettings.SeriesSix = new System.Collections.Generic.List<float>();
		GameSettings.SeriesSeven = new System.Collections.Generic.List<float>();
		GameSettings.SeriesEight = new System.Collections.Generic.List<float>();
		GameSettings.SeriesNine = new System.Collections.Generic.List<float>();
		GameSettings.SeriesTen = new System.Collections.Generic.List<float>();
		GameSettings.SeriesEleven = new System.Collections.Generic.List<float>();
		GameSettings.SeriesTwelve = new System.Collections.Generic.List<float>();
		GameSettings.SeriesThirteen = new System.Collections.Generic.List<float>();
		GameSettings.SeriesFourteen = new System.Collections.Generic.List<float>();
		GameSettings.SeriesFifteen = new System.Collections.Generic.List<float>();
		GameSettings.SeriesSixteen = new System.Collections.Generic.List<float>();
		GameSettings.Labels = new System.Collections.Generic.List<string>();
		GameSettings.Timestamps = new System.Collections.Generic.List<System.DateTime>();
		GameSettings.Indices = new System.Collections.Generic.List<int>();
		// Sized to 11 entries, like TimeSlots and CountSlots.
		GameSettings.NameSlots = new string[11];
		GameSettings.TimeSlots = new System.DateTime[11];
		GameSettings.CountSlots = new int[11];
		GameSettings.ElapsedSeconds = 0f;
		GameSettings.TotalSeconds = 0f;
		GameSettings.IsRunning = false;
		GameSettings.IsPending = false;
		GameSettings.FlagKappa = false;
		GameSettings.FlagLambda = false;
		GameSettings.FlagMu = false;
		GameSettings.FlagNu = false;
		GameSettings.FlagXi = false;
		GameSettings.FlagOmicron = false;
		GameSettings.FlagPi = false;
		GameSettings.FlagRho = false;
		// IsEnabled is the only flag in this group that starts true.
		GameSettings.IsEnabled = true;
		GameSettings.DelayOne = 20.0;
		GameSettings.DelayTwo = 20.0;
		GameSettings.SpeedSamplesOne = new double[5];
		GameSettings.SpeedSamplesTwo = new double[5];
		GameSettings.SpeedSamplesThree = new double[5];
		GameSettings.SpeedSamplesFour = new double[5];
		GameSettings.DelayThree = 20.0;
		GameSettings.DelayFour = 20.0;
		GameSettings.AccumulatorOne = 0.0;
		GameSettings.AccumulatorTwo = 0.0;
		GameSettings.IsLocked = false;
		// MaxCombo starts at 100, the same value as SliderMaximum below.
		GameSettings.MaxCombo = 100;
		// The selected level (which starts at MaxCombo) is clamped to 0–100, the range of the time
		// values that stand in for it in Time Attack (GroupSixMinimum to GroupSixMaximum).
		GameSettings.SliderMinimum = 0;
		GameSettings.SliderMaximum = 100;
	}
}
