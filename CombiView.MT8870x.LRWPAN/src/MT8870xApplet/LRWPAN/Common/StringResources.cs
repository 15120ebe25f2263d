using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common
{
    /// <summary>
    /// 切替用定義クラス
    /// </summary>
    static class StringResources
    {
        #region 文字列定数

        /// <summary>スイッチ用 Symbol：OFF</summary>
        public const string SWITCH_VISA_OFF = "0";
        /// <summary>スイッチ用 Symbol：ON</summary>
        public const string SWITCH_VISA_ON = "1";

        /// <summary>スイッチ用 Symbol：OFF </summary>
        public const string SWITCH_DISP_OFF = "Off";
        /// <summary>スイッチ用 Symbol：ON </summary>
        public const string SWITCH_DISP_ON = "On";

        /// <summary>dBm</summary>
        public const string UNIT_DISP_DBM = "[dBm]";
        /// <summary>mW </summary>
        public const string UNIT_DISP_MW = "[mW]";
        /// <summary>symbol </summary>
        public const string UNIT_DISP_SYMBOL = "[symbol]";
        /// <summary>chip</summary>
        public const string UNIT_DISP_CHIP = "[chip]";
        /// <summary>s</summary>
        public const string UNIT_DISP_SEC = "[s]";

        // 規格 -----------------------------
        /// <summary>IEEE802.15.4 VISA</summary>
        public const string STANDARD_VISA_802_15_4 = "WP4";
        /// <summary>IEEE802.15.4 DISP</summary>
        public const string STANDARD_DISP_802_15_4 = "IEEE802.15.4";

        // 変調方式 -----------------------------
        /// <summary>O-QPSK VISA</summary>
        public const string PHY_VISA_OQPSK = "OQPS";
        /// <summary>O-QPSK DISP</summary>
        public const string PHY_DISP_OQPSK = "O-QPSK";

        // 変調周波数帯 -----------------------------
        /// <summary>780MHz VISA </summary>
        public const string BAND_VISA_780 = "780";
        /// <summary>868MHz VISA </summary>
        public const string BAND_VISA_868 = "868";
        /// <summary>915MHz VISA </summary>
        public const string BAND_VISA_915 = "915";
        /// <summary>2450MHz VISA </summary>
        public const string BAND_VISA_2450 = "2450";

        /// <summary>780MHz DISP</summary>
        public const string BAND_DISP_780 = "780";
        /// <summary>868MHz DISP </summary>
        public const string BAND_DISP_868 = "868";
        /// <summary>915MHz DISP</summary>
        public const string BAND_DISP_915 = "915";
        /// <summary>2450MHz DISP </summary>
        public const string BAND_DISP_2450 = "2450";

        // 変調方式 -----------------------------
        /// <summary>O-QPSK VISA </summary>
        public const string MODULATION_VISA_OQPSK = "OQPS";

        /// <summary>O-QPSK DISP </summary>
        public const string MODULATION_DISP_OQPSK = "O-QPSK";

        // チップレート -----------------------------
        /// <summary>2MHz VISA </summary>
        public const string CHIPRATE_VISA_2000 = "2000";

        /// <summary>1MHz VISA </summary>
        public const string CHIPRATE_VISA_1000 = "1000";

        /// <summary>400kHz VISA </summary>
        public const string CHIPRATE_VISA_400 = "400";

        /// <summary>2MHz DISP </summary>
        public const string CHIPRATE_DISP_2000 = "2MHz";

        /// <summary>1MHz DISP </summary>
        public const string CHIPRATE_DISP_1000 = "1MHz";

        /// <summary>400kHz DISP </summary>
        public const string CHIPRATE_DISP_400 = "400kHz";

        // ビットレート -----------------------------
        /// <summary>250kb/s VISA </summary>
        public const string BITRATE_VISA_250 = "250";

        /// <summary>100kb/s VISA </summary>
        public const string BITRATE_VISA_100 = "100";

        /// <summary>250kb/s DISP </summary>
        public const string BITRATE_DISP_250 = "250kb/s";

        /// <summary>100kb/s DISP </summary>
        public const string BITRATE_DISP_100 = "100kb/s";

        // フィルタ -----------------------------
        /// <summary>half-sine VISA </summary>
        public const string FILTER_VISA_HSIN = "HSIN";

        /// <summary>raised cosine VISA </summary>
        public const string FILTER_VISA_RC = "RC";

        /// <summary>half-sine DISP </summary>
        public const string FILTER_DISP_HSIN = "half-sine";

        /// <summary>raised cosine DISP </summary>
        public const string FILTER_DISP_RC = "raised cosine";

        // 信号フォーマット -----------------------------
        /// <summary>Burst VISA </summary>
        public const string SIGNAL_FORMAT_VISA_BURST = "BURS";

        /// <summary>Continuous VISA </summary>
        public const string SIGNAL_FORMAT_VISA_CONTI = "CONT";

        /// <summary>Burst DISP </summary>
        public const string SIGNAL_FORMAT_DISP_BURST = "Burst";

        /// <summary>Continuous DISP </summary>
        public const string SIGNAL_FORMAT_DISP_CONTI = "Continuous";

        // トリガソース -----------------------------
        /// <summary>Level VISA </summary>
        public const string TRIG_SRC_VISA_LEVEL = "LEVEL";

        /// <summary>Marker1 VISA </summary>
        public const string TRIG_SRC_VISA_MARKER = "MARK1";

        /// <summary>FreeRun VISA </summary>
        public const string TRIG_SRC_VISA_FREERUN = "FREERUN";

        /// <summary>Level DISP </summary>
        public const string TRIG_SRC_DISP_LEVEL = "Level";

        /// <summary>Marker1 DISP </summary>
        public const string TRIG_SRC_DISP_MARKER = "Marker1";

        /// <summary>FreeRun DISP </summary>
        public const string TRIG_SRC_DISP_FREERUN = "FreeRun";

        // 同期モード -----------------------------
        /// <summary>OFF VISA </summary>
        public const string SYNC_MODE_VISA_OFF = "OFF";

        /// <summary>SFD VISA </summary>
        public const string SYNC_MODE_VISA_SFD = "SFD";

        /// <summary>User VISA </summary>
        public const string SYNC_MODE_VISA_USER_DEF = "USER";

        /// <summary>OFF DISP </summary>
        public const string SYNC_MODE_DISP_OFF = "Off";

        /// <summary>SFD DISP </summary>
        public const string SYNC_MODE_DISP_SFD = "SFD";

        /// <summary>User DISP </summary>
        public const string SYNC_MODE_DISP_USER_DEF = "User Defined";

        // スペクトラムマスク -----------------------------
        /// <summary>IEEE802.15.4 2450MHz Band VISA </summary>
        public const string PSD_MASK_TYPE_VISA_2450 = "15_4_2450";

        /// <summary>IEEE802.15.4 915MHz Band VISA </summary>
        public const string PSD_MASK_TYPE_VISA_915 = "15_4_915";

        /// <summary>IEEE802.15.4 None VISA </summary>
        public const string PSD_MASK_TYPE_VISA_NONE = "NONE";

        /// <summary>IEEE802.15.4 780MHz Band VISA </summary>
        public const string PSD_MASK_TYPE_VISA_780 = "15_4_780";

        /// <summary>IEEE802.15.4 2450MHz Band DISP </summary>
        public const string PSD_MASK_TYPE_DISP_2450 = "IEEE802.15.4 2450MHz Band";

        /// <summary>IEEE802.15.4 915MHz Band DISP </summary>
        public const string PSD_MASK_TYPE_DISP_915 = "IEEE802.15.4 915MHz Band";

        /// <summary>IEEE802.15.4 None DISP </summary>
        public const string PSD_MASK_TYPE_DISP_NONE = "IEEE802.15.4 None";

        /// <summary>IEEE802.15.4 780MHz Band DISP </summary>
        public const string PSD_MASK_TYPE_DISP_780 = "IEEE802.15.4 780MHz Band";

        // EVM計算基準 -----------------------------
        /// <summary>Actual VISA </summary>
        public const string EVM_CALC_REF_VISA_ACTUAL = "ACT";

        /// <summary>Offset VISA </summary>
        public const string EVM_CALC_REF_VISA_OFFSET = "OFFS";

        /// <summary>Actual DISP </summary>
        public const string EVM_CALC_REF_DISP_ACTUAL = "Actual";

        /// <summary>Offset DISP </summary>
        public const string EVM_CALC_REF_DISP_OFFSET = "Offset";

        // エッジ極性 -----------------------------
        /// <summary>Rise VISA </summary>
        public const string TRIGGEREDGE_VISA_RISE = "RISE";

        /// <summary>Rise DISP </summary>
        public const string TRIGGEREDGE_DISP_RISE = "Rise";

        /// <summary>Fall VISA </summary>
        public const string TRIGGEREDGE_VISA_FALL = "FALL";

        /// <summary>Fall DISP </summary>
        public const string TRIGGEREDGE_DISP_FALL = "Fall";


        #endregion

        #region 定数

        /// <summary>ErrorInputLevel[dBm]</summary>
        public const double INPUT_LVL_DBM_ERROR = 99.9;

        /// <summary>ErrorInputLevel[mW]</summary>
        public const double INPUT_LVL_MW_ERROR = 9999.999999;

        /// <summary>ErrorMeasOffset[symbol]</summary>
        public const int MEAS_OFS_SYMBOL_ERROR = 4999;

        /// <summary>ErrorMeasOffset[chip]</summary>
        public const int MEAS_OFS_CHIP_ERROR = 9999;

        /// <summary>ErrorMeasInterval[symbol]</summary>
        public const int MEAS_ITV_SYMBOL_ERROR = 4999;

        /// <summary>ErrorMeasInterval[chip]</summary>
        public const int MEAS_ITV_CHIP_ERROR = 9999;

        /// <summary>ErrorBurstInterval[symbol]</summary>
        public const double BURST_ITV_SYMBOL_ERROR = 999999.9999;

        /// <summary>ErrorBurstInterval[ms]</summary>
        public const double BURST_ITV_MS_ERROR = 9999.999999;


        /// <summary>結果合否用ResultPassFail:None</summary>
        public const string CC_RESULT_PASS_FAIL_VISA_NOMEAS = "-";

        /// <summary>結果合否用ResultPassFail:Pass</summary>
        public const string CC_RESULT_PASS_FAIL_VISA_PASS = "PASS";

        /// <summary>結果合否用ResultPassFail:Fail</summary>
        public const string CC_RESULT_PASS_FAIL_VISA_FAIL = "FAIL";


        /// <summary>SEMテンプレート種別 Auto DISP if5.0</summary>
        public const string SEM_TEMPLATETYPE_DISP_AUTO = "Auto";

        /// <summary>SEMテンプレート種別 Auto VISA </summary>
        public const string SEM_TEMPLATETYPE_VISA_AUTO = "AUTO";

        /// <summary>SEMテンプレート種別 Auto(Additional) DISP if5.0</summary>
        public const string SEM_TEMPLATETYPE_DISP_AUTO_ADDITIONAL = "Auto(Additional)";

        /// <summary>SEMテンプレート種別 Auto(Additional) VISA </summary>
        public const string SEM_TEMPLATETYPE_VISA_AUTO_ADDITIONAL = "AUTOADD";

        /// <summary>SEMテンプレート種別 P＜31[dBm] DISP if5.0</summary>
        public const string SEM_TEMPLATETYPE_DISP_AUTO_UNDER31 = "P<31 dBm";

        /// <summary>SEMテンプレート種別 P＜31[dBm] VISA </summary>
        public const string SEM_TEMPLATETYPE_VISA_AUTO_UNDER31 = "DNLNK";

        /// <summary>SEMテンプレート種別 P＞＝43[dBm] DISP if5.0</summary>
        public const string SEM_TEMPLATETYPE_DISP_AUTO_OVER43 = "P>=43 dBm";

        /// <summary>SEMテンプレート種別 P＞＝43[dBm] VISA </summary>
        public const string SEM_TEMPLATETYPE_VISA_AUTO_OVER43 = "DNLNK1";

        /// <summary>SEMテンプレート種別 39[dBm]＜=Ｐ＜43[dBm] DISP if5.0</summary>
        public const string SEM_TEMPLATETYPE_DISP_AUTO_BET39AND43 = "39 dBm <= P < 43 dBm";

        /// <summary>SEMテンプレート種別 39[dBm]＜=Ｐ＜43[dBm] VISA </summary>
        public const string SEM_TEMPLATETYPE_VISA_AUTO_BET39AND43 = "DNLNK2";

        /// <summary>SEMテンプレート種別 31[dBm]＜=Ｐ＜39[dBm] DISP if5.0</summary>
        public const string SEM_TEMPLATETYPE_DISP_AUTO_BET31AND39 = "31 dBm <= P < 39 dBm";

        /// <summary>SEMテンプレート種別 31[dBm]＜=Ｐ＜39[dBm] VISA </summary>
        public const string SEM_TEMPLATETYPE_VISA_AUTO_BET31AND39 = "DNLNK3";


        /// <summary>Tx Power GetViewPicture対象入力項目 Band</summary>
        public const string INPUTITEM_BAND = "Band";

        /// <summary>Tx Power GetViewPicture対象入力項目 Signal Format</summary>
        public const string INPUTITEM_SIGNAL_FORMAT = "Signal Format";


        /// <summary>Input Level GetViewPicture対象入力項目[dBm]</summary>
        public const string INPUTITEM_INPUT_LEVEL_DBM = "InputLevel_dBm";


        /// <summary>Input Level GetViewPicture対象入力項目[mW]</summary>
        public const string INPUTITEM_INPUT_LEVEL_MW = "InputLevel_mW";


        /// <summary>Measure View GetViewPicture対象入力項目[Symbol] Measure Offset</summary>
        public const string INPUTITEM_MEAS_OFFSET_SYMBOL = "MeasOffset_symbol";

        /// <summary>Measure View GetViewPicture対象入力項目[chip] Measure Offset</summary>
        public const string INPUTITEM_MEAS_OFFSET_CHIP = "MeasOffset_chip";


        /// <summary>Measure View GetViewPicture対象入力項目[Symbol] Measure Interval </summary>
        public const string INPUTITEM_MEAS_INTERVAL_SYMBOL = "MeasInterval_symbol";

        /// <summary>Measure View GetViewPicture対象入力項目[chip] Measure Interval </summary>
        public const string INPUTITEM_MEAS_INTERVAL_CHIP = "MeasInterval_chip";


        /// <summary>Burst Domain Power GetViewPicture対象入力項目[Symbol]</summary>
        public const string INPUTITEM_BURST_INTERVAL_SYMBOL = "BurstInterval_symbol";

        /// <summary>Burst Domain Power GetViewPicture対象入力項目[ms]</summary>
        public const string INPUTITEM_BURST_INTERVAL_MS = "BurstInterval_ms";

        /// <summary>リモートバージョン(サポートするPSDマスク指定)</summary>
        public const string LRWPVER_SUPPORT_PSDMASK_LIMIT = "0.1.0.0";

        /// <summary>リモートバージョン(サポートするEVM計算基準設定)</summary>
        public const string LRWPVER_SUPPORT_EVM_CALC_REF = "0.1.1.0";

        #endregion

        /// <summary>
        /// SEMテンプレート種別（インスタンスイニシャライズ）
        /// </summary>
        public static readonly Dictionary<string, string> SEMTemplateTypeDict =
            new Dictionary<string, string>
        {
                {StringResources.SEM_TEMPLATETYPE_DISP_AUTO, StringResources.SEM_TEMPLATETYPE_VISA_AUTO},
                {StringResources.SEM_TEMPLATETYPE_DISP_AUTO_ADDITIONAL, StringResources.SEM_TEMPLATETYPE_VISA_AUTO_ADDITIONAL},
                {StringResources.SEM_TEMPLATETYPE_DISP_AUTO_UNDER31, StringResources.SEM_TEMPLATETYPE_VISA_AUTO_UNDER31},
                {StringResources.SEM_TEMPLATETYPE_DISP_AUTO_OVER43, StringResources.SEM_TEMPLATETYPE_VISA_AUTO_OVER43},
                {StringResources.SEM_TEMPLATETYPE_DISP_AUTO_BET39AND43, StringResources.SEM_TEMPLATETYPE_VISA_AUTO_BET39AND43},
                {StringResources.SEM_TEMPLATETYPE_DISP_AUTO_BET31AND39, StringResources.SEM_TEMPLATETYPE_VISA_AUTO_BET31AND39},
        };

    }
}
