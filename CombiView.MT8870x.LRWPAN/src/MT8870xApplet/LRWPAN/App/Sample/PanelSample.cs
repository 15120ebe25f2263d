/*
 * Defines a measurement panel on top of BasePanel whose construction depends on the instrument
 * layer: the constructor runs VisaMain.InitialApplication and throws when it reports failure.
 * ApplySettings brackets the panel's own apply step between InitPropertyState and
 * SetPropertyStateColor and turns exceptions into a boolean result. isFinished reads an instrument
 * response as an integer and tests two status bits. The remaining fields are the segment objects
 * and labelled, formatted fundamental result slots. _InitSegments registers the VSG segment with
 * the panel.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.Sample
{
    /// <summary>
    /// Panel定義
    /// </summary>
    public class PanelSample
        : BasePanel
    {
        #region Sample

        #region グラフ操作メソッド
        /// <summary>
        /// [Sample]グラフ初期化メソッド
        /// </summary>
        private void _InitGraphs()
        {
        }

        /// <summary>
        /// [Sample]グラフ描画メソッド
        /// </summary>
        private void _DrawGraphs()
        {
        }

        /// <summary>
        /// [Sample]ファンダメンタル描画メソッド
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = false)
        {
        }
        #endregion


        /// <summary>
        /// 抽象メソッド「静的エリアのグラフとファンダメンタルデータの描画を行う。」を実装するメソッド
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
        }

        /// <summary>
        /// 抽象メソッド「機器に対してパネルオブジェクトのすべてにある動的リソースで設定をプロパティに依存して行う。」を実装するメソッド
        /// </summary>
        /// <returns>真偽判別値</returns>
        public override bool ApplySettings()
        {
            // Starts as true so that a timeout leaves a success value. If CvVisaTimeoutException
            // escapes InitPropertyState, the value is still true, and the method falls through to
            // SetPropertyStateColor and returns true.
            bool sRet = true;
            try
            {
                // Runs before the apply step. Its counterpart SetPropertyStateColor runs after the
                // try block on the success, failure and timeout paths, but not when another
                // exception returns early.
                InitPropertyState();
                sRet = _ApplySettings();
                // sRet holds the result of _ApplySettings. The
                // capture button is disabled only when this is false and VisaMain.IsNotParamError
                // also holds.
                if (!sRet && VisaMain.IsNotParamError)
                {
                    // The panel stays usable after a failed apply; only capture is blocked, and
                    // only under the VisaMain condition.
                    captureSystem.DisableCaptureButton();
                }
            }
            catch (CvVisaTimeoutException)
            {
            }
            catch (Exception ex)
            {
                // Any exception other than a timeout is handed to the base class handler. The
                // method then returns false straight away, so SetPropertyStateColor is skipped on
                // this path.
                ApplyExceptionProc(ex);
                return false;
            }

            // Reached when the apply step ends normally or after a swallowed timeout. The returned
            // value is whatever the apply step produced.
            SetPropertyStateColor();
            return sRet;
        }

        /// <summary>
        /// [Sample]Apply実行処理メソッド
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        private bool _ApplySettings()
        {
            // Because this always returns true, the capture-disable branch in ApplySettings is not
            // taken for this panel.
            return true;
        }

        /// <summary>
        /// Treats the response as finished when bit 16 or bit 64 of its integer value is set. For
        /// example, "80" (64+16) and "48" (32+16) give true, while "32" and "0" give false.
        /// </summary>
        protected override bool isFinished(string res)
        {
            // Each test masks a single bit and compares the result with the mask, so any other
            // bits in the value do not affect the outcome.
            if (16 == (ExString.ToInt(res) & 16) ||
                64 == (ExString.ToInt(res) & 64))
            {
                /* Error */
                return true;
            }
            return false;
        }

        /// <summary>
        /// [Sample]Panelの初期化メソッド
        /// </summary>
        private void _InitPanel()
        {
        }

        #region Event
        /// <summary>
        /// [Sample]Propertyが変更された時に呼ばれるメソッド
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void PanelWcdmaBs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes are ignored unless an applet is running, so the name checks below
            // only apply in that mode.
            if (!AppletViewer.IsApplet)
            {
                return;
            }

            // Applet実行中のみ
            if ((e.PropertyName == "InputPort")
             || (e.PropertyName == "OutputPort")
             || (e.PropertyName == "Frequency")
             || (e.PropertyName == "Trigger")
             || (e.PropertyName == "Trigger Edge")
             || (e.PropertyName == "TriggerDelay")
             || (e.PropertyName == "InputLevel")
             || (e.PropertyName == "CH Detection")
             || (e.PropertyName == "DTXSetup")
             || (e.PropertyName == "PICHChannelizationCode")
             || (e.PropertyName == "PICHTimingOffset")
             || (e.PropertyName == "Scrambling Code Sync")
             || (e.PropertyName == "Scrambling Code(0x)"))
            {
            }

        }
        #endregion

        /// <summary>
        /// ペイン・ディビジョンの生成を行うメソッド
        /// </summary>
        private void _InitSegments()
        {
            // Registers the VSG segment with the panel through its ITestConfiguration interface.
            // Field initializers run before any constructor body, so SegVsgBs already exists when
            // this is called.
            this.Add((ITestConfiguration)SegVsgBs);
        }

        /// <summary>
        /// ファンダメンタル・プロパティの初期化を行うメソッド
        /// </summary>
        private void _InitFundamentals()
        {
        }

        #endregion

        #region <<Sample>>
        #region 各セグメント用変数
        /// <summary>
        /// Port設定のセグメントオブジェクト
        /// </summary>
        public SegmentPort SegPort = new SegmentPort();

        /// <summary>
        /// Port設定のセグメントオブジェクト
        /// </summary>
        public SegmentPort00 SegPort00 = new SegmentPort00();

        /// <summary>
        /// VSG設定のセグメントオブジェクト
        /// </summary>
        public SegmentVsg SegVsgBs = new SegmentVsg();
        #endregion

        /* Tx Power */
        #region FundamentalsSample
        /// <summary>
        /// Fundamental:UIデータ格納領域を生成
        /// </summary>
        private FundamentalResult _FdmtlMa_Tx_Power_dBm = new FundamentalResult("Tx Power [dBm]", "{0:F2}");
        /// <summary>
        /// Each result slot pairs a display label with a composite format string whose F-specifier
        /// sets the fixed number of decimals. For example, "{0:F1}" shows 1234.56 as "1234.6", and
        /// "{0:F6}" shows 0.0000123 as "0.000012".
        /// </summary>
        private FundamentalResult _FdmtlMa_Carrier_Frequency_Error_Hz = new FundamentalResult("Carrier Frequency Error [Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_Carrier_Frequency_Error_ppm = new FundamentalResult("Carrier Frequency Error [ppm]", "{0:F6}");
        private FundamentalResult _FdmtlMa_Carrier_Frequency = new FundamentalResult("Carrier Frequency [Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_Peak_Code_Domain_Error = new FundamentalResult("Peak Code Domain Error [dB]", "{0:F2}");
        private FundamentalResult _FdmtlMa_CPICH_Power_dB = new FundamentalResult("CPICH Power [dB]", "{0:F2}");
        private FundamentalResult _FdmtlMa_CPICH_Power_dBm = new FundamentalResult("CPICH Power [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_Relative_Code_Domain_Error = new FundamentalResult("Relative Code Domain Error [dB]", "{0:F2}");
        private FundamentalResult _FdmtlMa_Peak_EVM = new FundamentalResult("Peak EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_IQ_Origin_Offset = new FundamentalResult("IQ Origin Offset [dB]", "{0:F2}");
        /// <summary>
        /// The F0 format shows whole numbers, so 7 prints as "7". This label ends with a space,
        /// unlike the others.
        /// </summary>
        private FundamentalResult _FdmtlMa_Scrambling_Code = new FundamentalResult("Scrambling Code ", "{0:F0}");
        private FundamentalResult _FdmtlMa_Parameters_of_Peak_Code_Domain_Error_CH = new FundamentalResult("Parameters of Peak Code Domain Error - CH", "{0:F0}");
        private FundamentalResult _FdmtlMa_Parameters_of_Peak_Code_Domain_Error_SF = new FundamentalResult("Parameters of Peak Code Domain Error - SF", "{0:F0}");
        private FundamentalResult _FdmtlMa_Parameters_of_Peak_Code_Domain_Error_Slot = new FundamentalResult("Parameters of Peak Code Domain Error - Slot", "{0:F0}");

        /// <summary>
        /// The occupied bandwidth is kept in Hz with two decimals, unlike the one-decimal frequency
        /// slots above.
        /// </summary>
        private FundamentalResult _FdmtlObw_Occupied_Bandwidth_Hz = new FundamentalResult("Occupied Bandwidth [Hz]", "{0:F2}");

        /// <summary>
        /// The judgment slot uses the same numeric F2 format as the range values that follow.
        /// </summary>
        private FundamentalResult _FdmtlSem_SEM_judgement = new FundamentalResult("Judgment", "{0:F2}");
        /// <summary>
        /// Each range A to E has a slot on each side, (-range) and (+range), and each side has an
        /// absolute [dBm] value and a relative [dB] value. That gives twenty slots after the
        /// judgment.
        /// </summary>
        private FundamentalResult _FdmtlSem_Range_E_minus_range_dBm = new FundamentalResult("Range E (-range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_E_minus_range_dB = new FundamentalResult("Range E (-range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_D_minus_range_dBm = new FundamentalResult("Range D (-range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_D_minus_range_dB = new FundamentalResult("Range D (-range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_C_minus_range_dBm = new FundamentalResult("Range C (-range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_C_minus_range_dB = new FundamentalResult("Range C (-range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_B_minus_range_dBm = new FundamentalResult("Range B (-range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_B_minus_range_dB = new FundamentalResult("Range B (-range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_A_minus_range_dBm = new FundamentalResult("Range A (-range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_A_minus_range_dB = new FundamentalResult("Range A (-range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_A_plus_range_dBm = new FundamentalResult("Range A (+range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_A_plus_range_dB = new FundamentalResult("Range A (+range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_B_plus_range_dBm = new FundamentalResult("Range B (+range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_B_plus_range_dB = new FundamentalResult("Range B (+range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_C_plus_range_dBm = new FundamentalResult("Range C (+range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_C_plus_range_dB = new FundamentalResult("Range C (+range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_D_plus_range_dBm = new FundamentalResult("Range D (+range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_D_plus_range_dB = new FundamentalResult("Range D (+range) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_E_plus_range_dBm = new FundamentalResult("Range E (+range) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_Range_E_plus_range_dB = new FundamentalResult("Range E (+range) [dB]", "{0:F2}");

        /// <summary>
        /// Four offset slots with the negative and positive offsets listed symmetrically. All are
        /// in dB with two decimals.
        /// </summary>
        private FundamentalResult _FdmtlAlcr_minus_10_MHz = new FundamentalResult("-10 MHz [dB]", "{0:F2}");
        private FundamentalResult _FdmtlAlcr_minus_5_MHz = new FundamentalResult("-5 MHz [dB]", "{0:F2}");
        private FundamentalResult _FdmtlAlcr_plus_5_MHz = new FundamentalResult("5 MHz [dB]", "{0:F2}");
        private FundamentalResult _FdmtlAlcr_plus_10_MHz = new FundamentalResult("10 MHz [dB]", "{0:F2}");
        #endregion

        /// <summary>
        /// [Sample]コンストラクタメソッド
        /// </summary>
        public PanelSample()
            : base("Sample")
        {
            // The base constructor has already run with "Sample" by this point. A false result
            // throws, so no panel instance is returned when the instrument-side initialization
            // fails.
            bool sRet = InitialAppication();
            if (!sRet)
            {
                // The message text names a different panel than this class. Callers can only tell
                // this failure apart by catching the general Exception type.
                throw new Exception("PanelWcdmaBs InitialAppication Error.");
            }
        }

        /// <summary>
        /// アプリケーションの初期化の処理を行う。
        /// </summary>
        /// <returns>True:正常終了 False:異常終了</returns>
        private bool InitialAppication()
        {
            // This initial value is always overwritten by the VisaMain call before it is read.
            bool sRet = true;

            // Passes the base class's VisaSrcName with "Sample" for both remaining arguments. The
            // call's result alone decides whether construction succeeds.
            sRet = VisaMain.InitialApplication(VisaSrcName, "Sample", "Sample");
            // Both this early return and the final return yield the same value, so the method's
            // result is exactly the VisaMain call's result.
            if (!sRet)
            {
                return sRet;
            }

            return sRet;
        }
        #endregion
    }
}
