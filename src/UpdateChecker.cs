/*
 * Checks for a newer release of the running tool, whose number is its ToolKind position
 * (FPSTrainer is 4). The version fetched for that number is compared with the entry assembly's
 * file version. The download page for the number opens, and the process ends, only if the fetched
 * version is newer and the user answers Yes.
 */
using System;
using System.Windows.Forms;

public static class UpdateChecker
{
    private static int GetToolId()
    {
        return (int)ToolLauncher.CurrentTool;
    }

    public static void CheckForUpdate()
    {
        string latestVersion = FetchLatestVersion();
        if (latestVersion != string.Empty && IsNewerVersion(latestVersion) && AskToUpdate())
            OpenDownloadPage();
    }

    private static string FetchLatestVersion()
    {
        return ReadmeWriter.FetchVersion(GetToolId());
    }

    private static bool IsNewerVersion(string latestVersion)
    {
        System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
        System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(entryAssembly.Location);
        string currentVersion = versionInfo.FileVersion;
        try
        {
            Version latest = new Version(latestVersion);
            Version current = new Version(currentVersion);
            return latest.CompareTo(current) == 1;
        }
        catch
        {
            return false;
        }
    }

    private static bool AskToUpdate()
    {
        DialogResult answer = MessageBox.Show(ResourceStrings.GetString(1092284893), ResourceStrings.GetString(1092284829), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        return answer == DialogResult.Yes;
    }

    private static void OpenDownloadPage()
    {
        System.Diagnostics.Process.Start(ResourceStrings.GetString(1092284816) + GetToolId().ToString());
        Environment.Exit(0);
    }
}
