/*
 * Extension helpers on double for display: hertz to megahertz, truncation to int, and text with
 * "---" in place of NaN.
 */
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class ExDouble
    {
        public static double ToMHz(this double hz)
        {
            return hz / 1000000;
        }

        public static int ToInt(this double db)
        {
            return (int)db;
        }

        public static string ToFmString(this double db)
        {
            // Equals, unlike ==, is true for NaN.
            if (!db.Equals(double.NaN))
                return db.ToString();
            else
                return "---";
        }
    }
}
