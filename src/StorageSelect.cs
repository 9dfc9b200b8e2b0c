using Microsoft.Xna.Framework.Storage;

public static partial class GameUtilities
{
    /// <summary>
    /// Starts choosing the device the save file is kept on. There is one device, the folder
    /// StorageDevice.BaseFolder, so it is chosen at once and true is returned.
    /// </summary>
    public static bool BeginStorageSelect()
    {
        GameState.storageDevice = new StorageDevice();
        return true;
    }

    /// <summary>
    /// Returns how many devices were chosen: 0 while the choice has not finished, 1 after it.
    /// </summary>
    public static int EndStorageSelect()
    {
        if (GameState.storageDevice == null)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Loads the save from the chosen device, then applies the default settings (which keep the
    /// loaded ones) and rebuilds the top-11 table from the loaded scores. Returns 1 when a save
    /// file was found and 0 otherwise. A save that cannot be read leaves the defaults in place.
    /// </summary>
    public static int GetConnectedStorageCount()
    {
        int count = 0;
        try
        {
            count = GameState.storage.Load();
        }
        catch
        {

        }
        DefaultSettings.Apply();
        HighScoreLoader.ReinsertAll();
        return count;
    }

    /// <summary>
    /// Writes the save to the chosen device, choosing the device first if that has not happened.
    /// </summary>
    public static void EnsureStorageDevice()
    {
        if (EndStorageSelect() == 0)
        {
            BeginStorageSelect();
        }
        GameState.storage.Save();
    }
}
