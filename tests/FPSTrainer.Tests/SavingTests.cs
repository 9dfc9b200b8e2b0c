/*
 * Checks that scores, history and settings written by EnsureStorageDevice come back when
 * GetConnectedStorageCount loads the save file in the fixture's storage folder. It also checks
 * that a missing or damaged file falls back to the defaults. The field initializers snapshot the
 * global history lists and top-11 arrays as each test instance is built. Dispose deletes the save,
 * clears the scores and loads again with no file, which resets the settings. It then copies the
 * snapshots back, so the other test collections see the game as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Storage;
using Xunit;

/// <summary>
/// Saves go to the fixture's fresh folder; each test puts the scores, the top-11 table and the
/// settings back as a start without a save leaves them.
/// </summary>
[Collection("Game")]
public class SavingTests : IDisposable
{
    private readonly List<string> labels = new List<string>(GameSettings.Labels);
    private readonly List<DateTime> timestamps = new List<DateTime>(GameSettings.Timestamps);
    private readonly List<int> indices = new List<int>(GameSettings.Indices);
    private readonly string[] nameSlots = (string[])GameSettings.NameSlots.Clone();
    private readonly DateTime[] timeSlots = (DateTime[])GameSettings.TimeSlots.Clone();
    private readonly int[] countSlots = (int[])GameSettings.CountSlots.Clone();

    public SavingTests(GameFixture fixture)
    {
    }

    private static string SaveFile()
    {
        // The path is the storage base folder, a resource-string folder name and a resource-string
        // file name plus extension.
        return Path.Combine(StorageDevice.BaseFolder, ResourceStrings.GetString(1092268700), ResourceStrings.GetString(1092268719) + ResourceStrings.GetString(1092268677));
    }

    private static void ClearScores()
    {
        GameSettings.Labels.Clear();
        GameSettings.Timestamps.Clear();
        GameSettings.Indices.Clear();
        // Only the score slots are zeroed; the names and times in the table are left as they are.
        Array.Clear(GameSettings.CountSlots);
    }

    public void Dispose()
    {
        File.Delete(SaveFile());
        GameSettings.IsDebugMode = false;
        ClearScores();
        // Loading with the save just deleted resets the settings to their defaults before the
        // snapshots are copied over them.
        GameUtilities.GetConnectedStorageCount();
        GameSettings.Labels.AddRange(labels);
        GameSettings.Timestamps.AddRange(timestamps);
        GameSettings.Indices.AddRange(indices);
        // The top table always has 11 slots, so exactly 11 entries are copied back into the
        // existing arrays.
        Array.Copy(nameSlots, GameSettings.NameSlots, 11);
        Array.Copy(timeSlots, GameSettings.TimeSlots, 11);
        Array.Copy(countSlots, GameSettings.CountSlots, 11);
    }

    [Fact]
    public void SavedScoresAndSettingsLoadBackAndAreKeptOverTheDefaults()
    {
        // A fixed timestamp lets the loaded value be compared exactly.
        DateTime when = new DateTime(2026, 3, 4, 5, 6, 7);
        ClearScores();
        GameSettings.Labels.Add("ann");
        GameSettings.Timestamps.Add(when);
        GameSettings.Indices.Add(4321);
        GameSettings.FlagBeta = false;
        GameSettings.CounterIota = 9;
        GameSettings.TimeAttackTarget = 77;
        GameSettings.TimeAttackTimeEnabled = true;
        GameUtilities.EnsureStorageDevice();

        // Every saved value is overwritten before loading, so the checks can only pass if the load
        // replaces them.
        ClearScores();
        GameSettings.FlagBeta = true;
        GameSettings.CounterIota = 0;
        GameSettings.TimeAttackTarget = 1;
        GameSettings.TimeAttackTimeEnabled = false;
        GameSettings.IsDebugMode = false;
        Assert.Equal(1, GameUtilities.GetConnectedStorageCount());
        Assert.Equal(new[] { "ann" }, GameSettings.Labels);
        Assert.Equal(new[] { when }, GameSettings.Timestamps);
        Assert.Equal(new[] { 4321 }, GameSettings.Indices);
        // Loading rebuilds the top table from the history, so the one record lands in slot 0.
        Assert.Equal(4321, GameSettings.CountSlots[0]);
        Assert.Equal("ann", GameSettings.NameSlots[0]);
        // After a save is loaded IsDebugMode is set, and with it the loaded settings win over the
        // defaults.
        Assert.True(GameSettings.IsDebugMode);
        Assert.False(GameSettings.FlagBeta);
        Assert.Equal(9, GameSettings.CounterIota);
        Assert.Equal(77, GameSettings.TimeAttackTarget);
        Assert.True(GameSettings.TimeAttackTimeEnabled);
    }

    [Fact]
    public void AMissingOrDamagedSaveStartsWithTheDefaults()
    {
        // No file, a file that is not XML, and a save whose key cannot be read.
        string[] contents = { null, "not a save", "<SaveGameData><key>!</key></SaveGameData>" };
        // These are the counts the load must return for each case: none, text that is not XML, and
        // a save whose key cannot be read.
        int[] found = { 0, 0, 1 };
        Directory.CreateDirectory(Path.GetDirectoryName(SaveFile()));
        for (int i = 0; i < contents.Length; i++)
        {
            File.Delete(SaveFile());
            if (contents[i] != null)
                File.WriteAllText(SaveFile(), contents[i]);
            ClearScores();
            GameSettings.IsDebugMode = false;
            GameSettings.TimeAttackTarget = 77;
            // FlagAlpha starts opposite to IsSoundEnabled, so the check shows the defaults set it
            // back to match.
            GameSettings.FlagAlpha = !GameSettings.IsSoundEnabled;
            Assert.Equal(found[i], GameUtilities.GetConnectedStorageCount());
            Assert.False(GameSettings.IsDebugMode);
            // 120 is the default Time Attack target, which replaces the 77 set above.
            Assert.Equal(120, GameSettings.TimeAttackTarget);
            Assert.Equal(GameSettings.IsSoundEnabled, GameSettings.FlagAlpha);
            Assert.Empty(GameSettings.Indices);
            if (contents[i] != null)
                File.Open(SaveFile(), FileMode.Open).Dispose(); // the load closed the file
        }
        // With IsDebugMode the copied settings are kept; the active values are reset either way.
        GameSettings.IsDebugMode = true;
        GameSettings.TimeAttackTarget = 77;
        GameSettings.ActiveSetting1 = 5;
        // With IsDebugMode true, Apply keeps the copied target at 77 but still resets
        // ActiveSetting1 to 120.
        DefaultSettings.Apply();
        Assert.Equal(77, GameSettings.TimeAttackTarget);
        Assert.Equal(120, GameSettings.ActiveSetting1);
    }
}
