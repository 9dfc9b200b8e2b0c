using System;

public static class MoneyMath
{
    /// <summary>
    /// Rounds to two decimals, e.g. 754 / 60 = 12.5666… gives 12.57.
    /// </summary>
    public static double RoundToCents(double v)
    {
        return Math.Round(v, 2);
    }
}
