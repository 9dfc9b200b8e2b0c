/// <summary>
/// Returns the successor of a value in the cycle 4, 5, 7, 8 through 16, wrapping 16 back to 4; the
/// cycle has twelve values and skips 6.
/// </summary>
public static class StepMapper
{
    public static int NextValue(int current)
    {
        switch (current)
        {
            case 4:
                return 5;
            // 6 is skipped here: 5 leads straight to 7, and 6 itself falls through to the default.
            case 5:
                return 7;
            case 7:
                return 8;
            case 8:
                return 9;
            case 9:
                return 10;
            case 10:
                return 11;
            case 11:
                return 12;
            case 12:
                return 13;
            case 13:
                return 14;
            case 14:
                return 15;
            case 15:
                return 16;
            case 16:
                return 4;
            default:
                // -1 marks any input outside the cycle, including 6 and anything below 4 or above
                // 16.
                return -1;
        }
    }
}
