/*
 * Extensions that convert a double to MHz, to a truncated int, or to display text.
 */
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
            // NaN.Equals is true for NaN (== is not), so a missing value shows as "---".
            if (double.NaN.Equals(db))
            {
                return @"---";
            }
            return db.ToString();
        }

    }
}
