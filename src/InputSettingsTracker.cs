using Microsoft.Xna.Framework;
using SpriteSheetRuntime;

public static class InputSettingsTracker
{
    /// <summary>
    /// Compares each InputOption value with its SavedInputOption partner of the same number, from 1
    /// to 18. Returns true at the first pair that differs, and false only when all eighteen match.
    /// The order does not affect the result. A new input option needs its own pair added here, or a
    /// change to it will not be reported.
    /// </summary>
    public static bool HasInputChanged()
    {
        if (GameSettings.InputOption1 != GameSettings.SavedInputOption1)
        {
            return true;
        }
        if (GameSettings.InputOption2 != GameSettings.SavedInputOption2)
        {
            return true;
        }
        if (GameSettings.InputOption3 != GameSettings.SavedInputOption3)
        {
            return true;
        }
        if (GameSettings.InputOption4 != GameSettings.SavedInputOption4)
        {
            return true;
        }
        if (GameSettings.InputOption5 != GameSettings.SavedInputOption5)
        {
            return true;
        }
        if (GameSettings.InputOption6 != GameSettings.SavedInputOption6)
        {
            return true;
        }
        if (GameSettings.InputOption7 != GameSettings.SavedInputOption7)
        {
            return true;
        }
        if (GameSettings.InputOption8 != GameSettings.SavedInputOption8)
        {
            return true;
        }
        if (GameSettings.InputOption9 != GameSettings.SavedInputOption9)
        {
            return true;
        }
        if (GameSettings.InputOption10 != GameSettings.SavedInputOption10)
        {
            return true;
        }
        if (GameSettings.InputOption11 != GameSettings.SavedInputOption11)
        {
            return true;
        }
        if (GameSettings.InputOption12 != GameSettings.SavedInputOption12)
        {
            return true;
        }
        if (GameSettings.InputOption13 != GameSettings.SavedInputOption13)
        {
            return true;
        }
        if (GameSettings.InputOption14 != GameSettings.SavedInputOption14)
        {
            return true;
        }
        if (GameSettings.InputOption15 != GameSettings.SavedInputOption15)
        {
            return true;
        }
        if (GameSettings.InputOption16 != GameSettings.SavedInputOption16)
        {
            return true;
        }
        if (GameSettings.InputOption17 != GameSettings.SavedInputOption17)
        {
            return true;
        }
        if (GameSettings.InputOption18 != GameSettings.SavedInputOption18)
        {
            return true;
        }
        return false;
    }
}
