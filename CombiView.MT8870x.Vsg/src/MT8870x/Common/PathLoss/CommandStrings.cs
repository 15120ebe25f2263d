namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// 処理名称を定義した文字列群
    /// </summary>
    internal static class CommandStrings
    {
        /// <summary>EXTL設定</summary>
        public const string CMD_CALC_EXTL_TABL_SETTING = "CALC:EXTL:TABL:SETT";
        /// <summary>EXTL切替</summary>
        public const string CMD_ROUT_EXTL_TABL_SWITCH = "ROUT:EXTL:TABL:SWIT";
        /// <summary>EXTL情報取得</summary>
        public const string CMD_CALC_EXTL_TABL_COUNT = "CALC:EXTL:TABL:COUN";
        /// <summary>EXTL情報取得</summary>
        public const string CMD_CALC_EXTL_TABL_VALUE_ALL = "CALC:EXTL:TABL:VAL:ALL";
        /// <summary>EXTL情報削除</summary>
        public const string CMD_CALC_EXTL_TABL_DELETE = "CALC:EXTL:TABL:DEL";
        /// <summary>EXTL情報取得</summary>
        public const string CMD_CALC_EXTL_TABL_VALUE = "CALC:EXTL:TABL:VAL";
        /// <summary>バージョン要求</summary>
        public const string CMD_SYST_VERSION = "SYST:VERS";
        /// <summary>OFF</summary>
        public const string OFF = "OFF";
        /// <summary>ON</summary>
        public const string ON = "ON";

        /// <summary>
        /// 指定文字列を問い合わせ要求の形式に変換する
        /// </summary>
        /// <param name="s">問い合わせ要求に変換する系列</param>
        /// <returns>問い合わせ要求に変換した系列</returns>
        public static string ToQuery(this string s)
        {
            // For example, CMD_SYST_VERSION.ToQuery() gives "SYST:VERS?".
            return s + "?";
        }

        /// <summary>
        /// 指定文字列を問い合わせ要求の形式に変換する
        /// </summary>
        /// <param name="s">問い合わせ要求に変換する系列</param>
        /// <param name="arg">引数</param>
        /// <returns>問い合わせ要求に変換した系列</returns>
        public static string ToQuery(this string s, string arg)
        {
            // One space separates the question mark from the argument, e.g.
            // CMD_CALC_EXTL_TABL_VALUE.ToQuery("1") gives "CALC:EXTL:TABL:VAL? 1".
            return s + "? " + arg;
        }

        /// <summary>
        /// 指定文字列を設定要求の形式に変換する
        /// </summary>
        /// <param name="s">設定要求に変換する系列</param>
        /// <param name="args">可変長パラメータ</param>
        /// <returns>設定要求に変換した系列</returns>
        public static string ToWrite(this string s, params string[] args)
        {
            // Arguments are joined with commas and no spaces, e.g.
            // CMD_ROUT_EXTL_TABL_SWITCH.ToWrite("1", ON) gives "ROUT:EXTL:TABL:SWIT 1,ON". With no
            // arguments the result ends in a bare space.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            sb.Append(s);
            sb.Append(" ");
            sb.Append(string.Join(",", args));
            return sb.ToString();
        }

        /// <summary>
        /// 指定文字列を設定要求の形式に変換する
        /// </summary>
        /// <param name="s">設定要求に変換する系列</param>
        /// <param name="args">可変長パラメータ</param>
        /// <returns>設定要求に変換した系列</returns>
        public static string ToWrite(this string s, params double[] args)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            sb.Append(s);
            sb.Append(" ");
            // Each double is written by its default ToString under the invariant culture, e.g. 1.5
            // and -2 give "1.5,-2".
            sb.Append(string.Join(",", System.Array.ConvertAll(args, a => a.ToString(System.Globalization.CultureInfo.InvariantCulture))));
            return sb.ToString();
        }
    } // class CommandStrings
} // namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
