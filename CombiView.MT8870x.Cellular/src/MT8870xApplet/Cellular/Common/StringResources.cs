namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common
{
    /// <summary>
    /// 文字列定義統廃合対応文字列クラス
    /// </summary>
    static class StringResources
    {
        #region 定数

        #region 試験結果
        /// <summary>
        /// 試験結果表示文字列
        /// </summary>
        /// <remarks>Visa Pass/Fail試験結果なし</remarks>
        public const string CC_RESULT_PASS_FAIL_VISA_NOMEAS = "-";

        /// <summary>
        /// 試験結果表示文字列
        /// </summary>
        /// <remarks>Visa Pass/Fail試験結果</remarks>
        public const string CC_RESULT_PASS_FAIL_VISA_PASS = "PASS";
        /// <summary>
        /// FAIL is the counterpart of PASS. "-" is shown instead when there is no Pass/Fail result.
        /// </summary>
        public const string CC_RESULT_PASS_FAIL_VISA_FAIL = "FAIL";

        #endregion 試験結果

        #endregion 定数

    }
}
