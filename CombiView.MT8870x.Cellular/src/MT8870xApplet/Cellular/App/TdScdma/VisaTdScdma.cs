/*
 * Moves TD-SCDMA settings, results and waveform traces between the PanelTdScdma user interface and
 * the instrument, using text commands sent through the static VisaMain session. InitialApplication
 * forwards the given name with the fixed "Cellular" and "TDSCDMA" identifiers.
 * LoadCommonParameters queries the current settings into the panel, and SendParameters writes the
 * panel's settings back in a fixed order, stopping at the first failed write. SetFundamentlResults
 * fills the numeric result fields, and SetGraphResults fills only the graphs that are enabled. The
 * class holds no state of its own: the panel instance and the VisaMain session are the only things
 * these calls share.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
    /// <summary>
    /// Static helper class with no fields. Every instrument exchange goes through VisaMain, and
    /// every value read or written lives on the PanelTdScdma passed in.
    /// </summary>
    internal class VisaTdScdma
    {
        #region [Common]
        public static void InitialApplication(string rsname)
        {
            // Forwards rsname together with the fixed application name "Cellular" and system name
            // "TDSCDMA".
            VisaMain.InitialApplication(rsname, "Cellular", "TDSCDMA");
        }

        /// <summary>
        /// The cast means the selector must be an Ar2ComboBox, or an InvalidCastException is
        /// thrown. The value is passed exactly as the caller got it, so callers using _QStr pass a
        /// string and callers using _QInt pass an int.
        /// </summary>
        private static void _SelectItem(SpecificAnalysisControl selector, object value)
        {
            var co = (Ar2ComboBox)selector;
            co.SelectItemByValue(value);
        }

        private static double _QDbl(string cmd)
        {
            return VisaMain.QueryDouble(cmd);
        }

        private static List<double> _QDblArray(string cmd)
        {
            return VisaMain.QueryDoubleArray(cmd);
        }

        /// <summary>
        /// The buffer size handed to VisaMain is the point count times ONE_DATA_SIZEMAX. For
        /// example, the 821-point SEM trace requests 821 * ONE_DATA_SIZEMAX.
        /// </summary>
        private static List<double> _QDblArray(string cmd, int length)
        {
            return VisaMain.QueryDoubleArray(cmd, length * VisaMain.ONE_DATA_SIZEMAX);
        }

        private static int _QInt(string cmd)
        {
            return VisaMain.QueryInt(cmd);
        }

        private static string _QStr(string cmd)
        {
            return VisaMain.Query(cmd);
        }

        private static bool _QBool(string cmd)
        {
            return VisaMain.QueryBool(cmd);
        }
        #endregion

        #region [Demonstration: Load / Set / Send]
        /// <summary>
        /// Reads each common setting from the instrument, one query per field, and stores it on the
        /// panel. Scalar values are assigned to properties. Combo boxes are selected by the queried
        /// value, and the channelisation codes go through the panel's setter methods.
        /// </summary>
        public static void LoadCommonParameters(PanelTdScdma p)
        {
            p.Channel = _QInt("CHAN?");
            // The uplink frequency query result is converted by ExDouble.ToMHz before it is
            // stored, because SendParameters later writes ULFrequency back with an "MHZ" suffix.
            p.ULFrequency = ExDouble.ToMHz(_QDbl("ULFREQ?"));
            p.InputLevel = _QDbl("ILVL?");
            // ULCONFIG and MEASTRG are matched as strings. The trigger level, trigger timeout and
            // EPUCH slot are matched as ints.
            _SelectItem(p.ULConfiguration, _QStr("ULCONFIG?"));
            p.ScramblingCode = _QInt("SCRCODE?");
            _SelectItem(p.TriggerLevel, _QInt("FMEAS_TRGLVL?"));
            _SelectItem(p.TriggerTimeout, _QInt("FMEAS_TRGTOUT?"));
            p.MidambleConfiguration = _QInt("MIDAMBLECONF?");
            p.SetUplinkDPCHChannelisationCode(_QInt("UDPCHCODE_SINGLE?"));
            p.SetUplinkDPCHChannelisationCode1(_QInt("UDPCHCODE_MULTI1?"));
            p.SetUplinkDPCHChannelisationCode2(_QInt("UDPCHCODE_MULTI2?"));

            _SelectItem(p.MTrigger, _QStr("MEASTRG?"));
            _SelectItem(p.EPuchMSlot, _QInt("EPUCH_MEAS_SLOT?"));
        } // LoadCommonParameters()

        /// <summary>
        /// Each measurement block is queried only when isStartApplet is true or when its switch in
        /// SegMeasurement is on. Otherwise the block's result fields are reset, so values from an
        /// earlier run are not left on screen. A block that is queried needs its response list to
        /// have at least as many entries as the highest index it reads, or List indexing throws.
        /// </summary>
        public static void SetFundamentlResults(PanelTdScdma p, bool isStartApplet = false)
        {
            List<double> retL = null;
            string retStr;
            bool retBool;

            #region TX Power
            if (isStartApplet || OnOffEx.IsOn(p.SegMeasurement.Power))
            {
                // "TTL" responses are read as three values, indices 0 to 2, passed after a leading
                // NaN. The same shape is used for filtered power and for the power template
                // off-power and -50 dB fields.
                retL = _QDblArray("TXPWR? TTL");
                p.FdmtlPmTxPowerDbm.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
                retL = _QDblArray("FILTPWR? TTL");
                p.FdmtlPmFilteredPowerDbm.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
            }
            else
            {
                p.FdmtlPmTxPowerDbm.ResetAll();
                p.FdmtlPmFilteredPowerDbm.ResetAll();
            }
            #endregion TX Power

            #region Power Template
            if (isStartApplet || OnOffEx.IsOn(p.SegMeasurement.PowerTemplate))
            {
                retL = _QDblArray("OFFPWRM? TTL");
                p.FdmtlPtOffpowerTSsM1Dbm.SetResults(Double.NaN, retL[0], retL[1], retL[2], Double.NaN, Double.NaN, null, "", "");
                retL = _QDblArray("OFFPWRP? TTL");
                p.FdmtlPtOffPowerTSsP1Dbm.SetResults(Double.NaN, retL[0], retL[1], retL[2], Double.NaN, Double.NaN, null, "", "");
                retL = _QDblArray("M50PWR? TTL");
                p.FdmtlPtM50dBm.SetResults(Double.NaN, retL[0], retL[1], retL[2], Double.NaN, Double.NaN, null, "", "");
                // A judgement string of "-" clears the judgement field. Any other string is stored
                // as a bool, which is true only for exactly "PASS", so every other reply counts as
                // false.
                retStr = _QStr("PWR_TEMPLATE?");
                if (retStr == "-")
                {
                    p.FdmtlPtTemplateJudgement.ResetAll();
                }
                else
                {
                    retBool = (retStr == "PASS");
                    p.FdmtlPtTemplateJudgement.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, retBool, "", "");
                }
            }
            else
            {
                p.FdmtlPtOffpowerTSsM1Dbm.ResetAll();
                p.FdmtlPtOffPowerTSsP1Dbm.ResetAll();
                p.FdmtlPtM50dBm.ResetAll();
                p.FdmtlPtTemplateJudgement.ResetAll();
            }
            #endregion Power Template

            #region OBW1
            if (isStartApplet || OnOffEx.IsOn(p.SegMeasurement.Obw))
            {
                // OBW values are single numbers, one query each. They go into the first SetResults
                // argument, and every other slot is NaN or null.
                p.FdmtlObwMhz.SetResults(_QDbl("OBW?"), Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                p.FdmtlObwUpperFreqMhz.SetResults(_QDbl("OBWFREQ? UPPER"), Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                p.FdmtlObwLowerFreqMhz.SetResults(_QDbl("OBWFREQ? LOWER"), Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                p.FdmtlObwCenterFreqMhz.SetResults(_QDbl("OBWFREQ? CENTER"), Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
            }
            else
            {
                p.FdmtlObwMhz.ResetAll();
                p.FdmtlObwUpperFreqMhz.ResetAll();
                p.FdmtlObwLowerFreqMhz.ResetAll();
                p.FdmtlObwCenterFreqMhz.ResetAll();
            }
            #endregion OBW1

            #region SEM
            if (isStartApplet || OnOffEx.IsOn(p.SegMeasurement.Sem))
            {
                // The SEM judgement follows the same "-"/"PASS" rule as the power template
                // judgement above.
                var s = _QStr("SEM?");
                if (s == "-")
                {
                    p.FdmtlSemTemplateJudgment.ResetAll();
                }
                else
                {
                    var ss = (s == "PASS");
                    p.FdmtlSemTemplateJudgment.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, ss, "", "");
                }
                // SEMLVL_LOWER returns interleaved pairs: even indices are offset frequencies and
                // odd indices are peak values. So F1 uses retL[0] and retL[1], and F4 uses retL[6]
                // and retL[7], which needs at least eight entries.
                retL = _QDblArray("SEMLVL_LOWER?"); p.FdmtlSem_SemPeakValueLower_F1.SetResults(retL[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemPeakValueLower_F2.SetResults(retL[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemPeakValueLower_F3.SetResults(retL[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemPeakValueLower_F4.SetResults(retL[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                p.FdmtlSem_SemOffsetFreqLower_F1.SetResults(retL[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemOffsetFreqLower_F2.SetResults(retL[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemOffsetFreqLower_F3.SetResults(retL[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemOffsetFreqLower_F4.SetResults(retL[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                // retL is overwritten by the upper query, so all lower-side fields must be set
                // from it before this line runs. The upper list uses the same even-frequency,
                // odd-peak layout.
                retL = _QDblArray("SEMLVL_UPPER?"); p.FdmtlSem_SemPeakValuLUpper_F1.SetResults(retL[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemPeakValuLUpper_F2.SetResults(retL[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemPeakValuLUpper_F3.SetResults(retL[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemPeakValuLUpper_F4.SetResults(retL[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                p.FdmtlSem_SemOffsetFreqUpper_F1.SetResults(retL[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemOffsetFreqUpper_F2.SetResults(retL[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemOffsetFreqUpper_F3.SetResults(retL[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemOffsetFreqUpper_F4.SetResults(retL[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                // Margin lists use the same interleaving: odd indices are template margins and
                // even indices are template frequencies, for F1 to F4.
                retL = _QDblArray("SEMMARGIN_LOWER?");  p.FdmtlSem_SemTemplateMarginLower_F1.SetResults(retL[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateMarginLower_F2.SetResults(retL[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateMarginLower_F3.SetResults(retL[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateMarginLower_F4.SetResults(retL[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqLower_F1.SetResults(retL[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqLower_F2.SetResults(retL[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqLower_F3.SetResults(retL[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqLower_F4.SetResults(retL[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                retL = _QDblArray("SEMMARGIN_UPPER?"); p.FdmtlSem_SemTemplateMarginUpper_F1.SetResults(retL[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateMarginUpper_F2.SetResults(retL[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateMarginUpper_F3.SetResults(retL[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateMarginUpper_F4.SetResults(retL[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqUpper_F1.SetResults(retL[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqUpper_F2.SetResults(retL[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqUpper_F3.SetResults(retL[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlSem_SemTemplateFreqUpper_F4.SetResults(retL[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
            }
            else
            {
                p.FdmtlSemTemplateJudgment.ResetAll();
                p.FdmtlSem_SemPeakValueLower_F1.ResetAll();
                p.FdmtlSem_SemPeakValueLower_F2.ResetAll();
                p.FdmtlSem_SemPeakValueLower_F3.ResetAll();
                p.FdmtlSem_SemPeakValueLower_F4.ResetAll();
                p.FdmtlSem_SemOffsetFreqLower_F1.ResetAll();
                p.FdmtlSem_SemOffsetFreqLower_F2.ResetAll();
                p.FdmtlSem_SemOffsetFreqLower_F3.ResetAll();
                p.FdmtlSem_SemOffsetFreqLower_F4.ResetAll();
                p.FdmtlSem_SemPeakValuLUpper_F1.ResetAll();
                p.FdmtlSem_SemPeakValuLUpper_F2.ResetAll();
                p.FdmtlSem_SemPeakValuLUpper_F3.ResetAll();
                p.FdmtlSem_SemPeakValuLUpper_F4.ResetAll();
                p.FdmtlSem_SemOffsetFreqUpper_F1.ResetAll();
                p.FdmtlSem_SemOffsetFreqUpper_F2.ResetAll();
                p.FdmtlSem_SemOffsetFreqUpper_F3.ResetAll();
                p.FdmtlSem_SemOffsetFreqUpper_F4.ResetAll();
                p.FdmtlSem_SemTemplateMarginLower_F1.ResetAll();
                p.FdmtlSem_SemTemplateMarginLower_F2.ResetAll();
                p.FdmtlSem_SemTemplateMarginLower_F3.ResetAll();
                p.FdmtlSem_SemTemplateMarginLower_F4.ResetAll();
                p.FdmtlSem_SemTemplateFreqLower_F1.ResetAll();
                p.FdmtlSem_SemTemplateFreqLower_F2.ResetAll();
                p.FdmtlSem_SemTemplateFreqLower_F3.ResetAll();
                p.FdmtlSem_SemTemplateFreqLower_F4.ResetAll();
                p.FdmtlSem_SemTemplateMarginUpper_F1.ResetAll();
                p.FdmtlSem_SemTemplateMarginUpper_F2.ResetAll();
                p.FdmtlSem_SemTemplateMarginUpper_F3.ResetAll();
                p.FdmtlSem_SemTemplateMarginUpper_F4.ResetAll();
                p.FdmtlSem_SemTemplateFreqUpper_F1.ResetAll();
                p.FdmtlSem_SemTemplateFreqUpper_F2.ResetAll();
                p.FdmtlSem_SemTemplateFreqUpper_F3.ResetAll();
                p.FdmtlSem_SemTemplateFreqUpper_F4.ResetAll();
            }
            #endregion SEM

            #region ACLR
            if (isStartApplet || OnOffEx.IsOn(p.SegMeasurement.Aclr))
            {
                // The ACLR reply holds twelve values in three consecutive groups of four, one
                // group per SetResults slot. Each offset takes index k, k+4 and k+8: Mf2 takes 0,
                // 4 and 8, and Pf2 takes 3, 7 and 11.
                retL = _QDblArray("ACLR? TTL");
                p.FdmtlAclrMf2.SetResults(Double.NaN, retL[0], retL[4], retL[8]);
                p.FdmtlAclrMf1.SetResults(Double.NaN, retL[1], retL[5], retL[9]);
                p.FdmtlAclrPf1.SetResults(Double.NaN, retL[2], retL[6], retL[10]);
                p.FdmtlAclrPf2.SetResults(Double.NaN, retL[3], retL[7], retL[11]);
            }
            else
            {
                p.FdmtlAclrMf2.ResetAll();
                p.FdmtlAclrMf1.ResetAll();
                p.FdmtlAclrPf1.ResetAll();
                p.FdmtlAclrPf2.ResetAll();
            }
            #endregion ACLR

            #region Mod Accuracy
            if (isStartApplet || OnOffEx.IsOn(p.SegMeasurement.Mod))
            {
                // The carrier frequency is a single value and is written as it is.
                p.FdmtlMaCarrierFrequencyHz.SetResults(_QDbl("CFREQ?"), Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                // CFERR_WORST returns two values: index 0 goes to the ppm field and index 1 to the
                // Hz field.
                retL = _QDblArray("CFERR_WORST?"); p.FdmtlMaFrequencyerrorWorstPpm.SetResults(retL[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", ""); p.FdmtlMaFrequencyerrorWorstHz.SetResults(retL[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                // CFERR TTL interleaves the units: ppm values sit at indices 0, 2 and 4, and Hz
                // values at 1, 3 and 5.
                retL = _QDblArray("CFERR? TTL"); p.FdmtlMaFrequencyerrorPpm.SetResults(Double.NaN, retL[0], retL[2], retL[4]); p.FdmtlMaFrequencyerrorHz.SetResults(Double.NaN, retL[1], retL[3], retL[5]);
                // The remaining modulation results use the plain three-value TTL shape, one query
                // per field.
                retL = _QDblArray("EVM? TTL"); p.FdmtlMaEvmPct.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
                retL = _QDblArray("PEVM? TTL"); p.FdmtlMaPeakEVMPct.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
                retL = _QDblArray("PHASEERR? TTL"); p.FdmtlMaPhaseErrorDegree.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
                retL = _QDblArray("MAGERR? TTL"); p.FdmtlMaMagnitudeErrorPct.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
                retL = _QDblArray("ORGNOFS? TTL"); p.FdmtlMaOriginOffsetDb.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
                retL = _QDblArray("IQIMB? TTL"); p.FdmtlMaIQimbalancePct.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
                retL = _QDblArray("RHO? TTL"); p.FdmtlMaRho.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
            }
            else
            {
                p.FdmtlMaCarrierFrequencyHz.ResetAll();
                p.FdmtlMaFrequencyerrorWorstPpm.ResetAll();
                p.FdmtlMaFrequencyerrorWorstHz.ResetAll();
                p.FdmtlMaFrequencyerrorPpm.ResetAll();
                p.FdmtlMaFrequencyerrorHz.ResetAll();
                p.FdmtlMaEvmPct.ResetAll();
                p.FdmtlMaPeakEVMPct.ResetAll();
                p.FdmtlMaPhaseErrorDegree.ResetAll();
                p.FdmtlMaMagnitudeErrorPct.ResetAll();
                p.FdmtlMaOriginOffsetDb.ResetAll();
                p.FdmtlMaIQimbalancePct.ResetAll();
                p.FdmtlMaRho.ResetAll();
            }
            #endregion Mod Accuracy

            #region Peak Code Domain Error
            if (isStartApplet || OnOffEx.IsOn(p.SegMeasurement.Pcde))
            {
                // Peak code domain error uses the three-value TTL shape.
                retL = _QDblArray("PCDE? TTL");
                p.FdmtlPcdePeakCDEDb.SetResults(Double.NaN, retL[0], retL[1], retL[2]);
            }
            else
            {
                p.FdmtlPcdePeakCDEDb.ResetAll();
            }
            #endregion Peak Code Domain Error
        }

        /// <summary>
        /// Queries a waveform only for each graph whose Enabled flag is set, then draws it. Every
        /// WAVEFMEAS command names a trace number, a start of 0 and a point count. The same count
        /// sizes the read buffer through the two-argument _QDblArray.
        /// </summary>
        public static void SetGraphResults(PanelTdScdma p)
        {
            string cmd;
            #region SEM Margin Graph
            if (p.GraphSem.Enabled)
            {
                // SEM margin trace is trace 2, 821 points.
                cmd = String.Format("WAVEFMEAS? 2, {0}, {1}", 0, 821);
                p.GraphSem.GraphDataPoints = VisaMain.CPointArray(_QDblArray(cmd, 821));
                p.GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }
            #endregion SEM Margin Graph

            #region Mod Accuracy Graph
            // 2 lines per graph area

            if (p.GraphModConstellation.Enabled)
            {
                var cmd_inner = String.Format("{0}, {1}", 0, 848);
                var costellationI = _QDblArray("WAVEFMEAS? 3," + cmd_inner, 848);
                var costellationQ = _QDblArray("WAVEFMEAS? 4," + cmd_inner, 848);
                var points = new List<Point>();
                for (var i = 0; i < costellationI.Count; i++)
                    points.Add(new Point(costellationI[i], costellationQ[i]));
                p.GraphModConstellation.GraphDataPoints = points;
                p.GraphModConstellation.DrawScatterPlot();
            }

            // The graph-type selection is read once and shared by the three graphs below. AVG
            // picks traces 5, 7 and 9, and any other selection picks 6, 8 and 10.
            bool isAvg = ExSpecificAnalysisControl.SelectedValue(p.SegmentMod.GraphTypeSelector).Equals("AVG");

            if (p.GraphModVectorError.Enabled)
            {
                var gno = isAvg ? "5" : "6";
                cmd = String.Format("WAVEFMEAS? {0}, {1}, {2}", gno, 0, 848);
                p.GraphModVectorError.GraphDataPoints = VisaMain.CPointArray(_QDblArray(cmd, 848));
                p.GraphModVectorError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }

            if (p.GraphModPhaseError.Enabled)
            {
                var gno = isAvg ? "7" : "8";
                cmd = String.Format("WAVEFMEAS? {0}, {1}, {2}", gno, 0, 848);
                p.GraphModPhaseError.GraphDataPoints = VisaMain.CPointArray(_QDblArray(cmd, 848));
                p.GraphModPhaseError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }

            if (p.GraphModMagnitudeError.Enabled)
            {
                var gno = isAvg ? "9" : "10";
                cmd = String.Format("WAVEFMEAS? {0}, {1}, {2}", gno, 0, 848);
                p.GraphModMagnitudeError.GraphDataPoints = VisaMain.CPointArray(_QDblArray(cmd, 848));
                p.GraphModMagnitudeError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }
            #endregion Mod Accuracy Graph

            #region OBW Graph
            if (p.GraphObw.Enabled)
            {
                // OBW trace is trace 1, 493 points.
                cmd = String.Format("WAVEFMEAS? 1, {0}, {1}", 0, 493);
                p.GraphObw.GraphDataPoints = VisaMain.CPointArray(_QDblArray(cmd, 493));
                p.GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }
            #endregion OBW Graph

            #region Power Template Graph
            if (p.GraphPowerTemplate.Enabled)
            {
                // Power template trace is trace 11, read with the same 2592-point count used in
                // the command.
                cmd = String.Format("WAVEFMEAS? 11, {0}, {1}", 0, 2592); // 324 * 8 = 2592
                p.GraphPowerTemplate.GraphDataPoints = VisaMain.CPointArray(_QDblArray(cmd, 2592));
                p.GraphPowerTemplate.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }
            #endregion Power Template Graph
        }
        #region Send
        /// <summary>
        /// Writes the port setup for the detected model and then each setting, in a fixed order.
        /// Each write's result is stored on the matching State property, and the first false jumps
        /// to End, so later settings are not sent. Models other than the three named ones skip the
        /// port section entirely.
        /// </summary>
        public static bool SendParameters(PanelTdScdma p)
        {
            bool ret = true;
            string input_port = "", output_port = "";

            #region Port

            // These two models use a single input/output pair from SegPort00. Unrecognised names
            // fall back to PORT1 for input and PORT2 for output.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1": input_port = "PORT1"; break;
                    case "Port 2": input_port = "PORT2"; break;
                    case "Port 3": input_port = "PORT3"; break;
                    case "Port 4": input_port = "PORT4"; break;
                    default: input_port = "PORT1"; break;
                }

                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1": output_port = "PORT1"; break;
                    case "Port 2": output_port = "PORT2"; break;
                    case "Port 3": output_port = "PORT3"; break;
                    case "Port 4": output_port = "PORT4"; break;
                    default: output_port = "PORT2"; break;
                }
                // A single PORT command sets both directions, so both state flags take the same
                // result.
                ret = VisaMain.Write("PORT " + input_port + "," + output_port);
                p.SegPort00.InputPortState = ret; //ret is the value of return
                p.SegPort00.OutputPortState = ret; //ret is the value of return
                if (ret == false) goto End;
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                //INPORT
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    // This model offers twelve input ports plus "Off". Any other name falls back
                    // to PORT1.
                    case "Port 1": input_port = "PORT1"; break;
                    case "Port 2": input_port = "PORT2"; break;
                    case "Port 3": input_port = "PORT3"; break;
                    case "Port 4": input_port = "PORT4"; break;
                    case "Port 5": input_port = "PORT5"; break;
                    case "Port 6": input_port = "PORT6"; break;
                    case "Port 7": input_port = "PORT7"; break;
                    case "Port 8": input_port = "PORT8"; break;
                    case "Port 9": input_port = "PORT9"; break;
                    case "Port 10": input_port = "PORT10"; break;
                    case "Port 11": input_port = "PORT11"; break;
                    case "Port 12": input_port = "PORT12"; break;
                    case "Off": input_port = "OFF"; break;
                    default: input_port = "PORT1"; break;
                }

                //OUTPORT
                if (p.SegPort.IsLoadClicked_apply == true)//when click apply button
                {
                    // Clearing the flag routes the next call to the else branch below.
                    // Incrementing updateCounter makes it nonzero, so later calls read the stored
                    // string from the port form instead of querying the instrument.
                    p.SegPort.IsLoadClicked_apply = false; //load function not be used.
                    p.SegPort.updateCounter++; //load funtion not be used. updateCounter increase
                    output_port = "";

                    // Builds a comma-prefixed list from the ticked boxes in ascending port order.
                    // For example, ports 2 and 5 ticked give ",PORT2,PORT5".
                    if (p.SegPort.port1) output_port += ",PORT1"; if (p.SegPort.port2) output_port += ",PORT2"; if (p.SegPort.port3) output_port += ",PORT3"; if (p.SegPort.port4) output_port += ",PORT4"; if (p.SegPort.port5) output_port += ",PORT5"; if (p.SegPort.port6) output_port += ",PORT6";
                    if (p.SegPort.port7) output_port += ",PORT7"; if (p.SegPort.port8) output_port += ",PORT8"; if (p.SegPort.port9) output_port += ",PORT9"; if (p.SegPort.port10) output_port += ",PORT10"; if (p.SegPort.port11) output_port += ",PORT11"; if (p.SegPort.port12) output_port += ",PORT12";

                    if (output_port == "")
                    {
                        // With nothing ticked, the empty string is stored in the form, and the
                        // command sends OFF for the output.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref output_port);
                        ret = VisaMain.Write("PORT " + input_port + ",OFF"); //setting output port at port form
                    }
                    else
                    {
                        // The form stores the string with its leading comma. Only the local copy
                        // is trimmed, so ",PORT2,PORT5" is sent as "PORT PORT1,PORT2,PORT5" when
                        // the input is Port 1.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref output_port);
                        output_port = output_port.Substring(1);

                        ret = VisaMain.Write("PORT " + input_port + "," + output_port); //setting output port at port form
                    }
                }
                else //when call sendparameter, load or apply.if call this when click apply button, duplicate sending port
                {
                    // updateCounter is still 0 when the port form has never been applied. In that
                    // case the instrument's current output setting is read back and re-sent
                    // together with the selected input.
                    if (p.SegPort.updateCounter == 0)//when open applet
                    {
                        int input = 0; int output = 0; string output_str = "";

                        VisaMain.GetPort(out input, out output, out output_str);

                        // A non-empty output_str is sent verbatim. Otherwise the numeric output is
                        // used: 13 is written as OFF, and any other number n is written as PORTn.
                        if (output_str == "")
                        {
                            if (output == 13) ret = VisaMain.Write("PORT " + input_port + ",OFF");
                            else ret = VisaMain.Write("PORT " + input_port + ",PORT" + output);
                        }
                        else
                        {
                            ret = VisaMain.Write("PORT " + input_port + "," + output_str);
                        }

                    }
                    else//when call this function by send_port()
                    {
                        p.SegPort.OutputPortForm.Get_OutputPort(out output_port);
                        // The form's string starts with a separator character, which is dropped.
                        // An empty string, stored when no port was ticked, is sent as OFF.
                        output_port = string.IsNullOrEmpty(output_port) ? "OFF" : output_port.Substring(1);
                        ret = VisaMain.Write("PORT " + input_port + "," + output_port);
                    }
                }

                // Both state flags reflect whichever PORT write ran in the branches above.
                p.SegPort.InputPortState = ret; //ret is the value of return
                p.SegPort.OutputPortState = ret; //ret is the value of return
                if (ret == false) goto End;
            }
            #endregion Port
            // From here each setting is written in turn. The write result goes to that field's
            // State property, and a failure skips every later write.
            ret = VisaMain.Write("CHAN " + p.Channel);
            p.ChannelState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("ULFREQ " + p.ULFrequency + "MHZ");
            p.ULFrequencyState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("ILVL " + p.InputLevel);
            p.InputLevelState = ret;
            if (ret == false) goto End;

            // For combo-box settings, the value sent is the control's selected value, not its
            // displayed name.
            ret = VisaMain.Write("ULCONFIG " + ExSpecificAnalysisControl.SelectedValue(p.ULConfiguration));
            p.ULConfigurationState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("SCRCODE " + p.ScramblingCode);
            p.ScramblingCodeState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("FMEAS_TRGLVL " + ExSpecificAnalysisControl.SelectedValue(p.TriggerLevel));
            p.TriggerLevelState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("FMEAS_TRGTOUT " + ExSpecificAnalysisControl.SelectedValue(p.TriggerTimeout));
            p.TriggerTimeoutState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("MEASTRG " + ExSpecificAnalysisControl.SelectedValue(p.MTrigger));
            p.MTriggerState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("EPUCH_MEAS_SLOT " + ExSpecificAnalysisControl.SelectedValue(p.EPuchMSlot));
            p.EPuchMSlotState = ret;
            if (ret == false) goto End;

            ret = VisaMain.Write("MIDAMBLECONF " + p.MidambleConfiguration);
            p.MidambleConfigurationState = ret;
            if (ret == false) goto End;

            // The VSG, SEM and measurement segments apply their own settings. Only their bool
            // result is used here, to decide whether to continue.
            ret = p.SegVsg.ApplySetting();
            if (ret == false) goto End;

            ret = p.SegSem.ApplySetting();
            if (ret == false) goto End;

            ret = p.SegMeasurement.ApplySetting();
            if (ret == false) goto End;

        // ret holds the result of the last step attempted, so the method returns true only when
        // every step succeeded.
        End:
            return ret;
        } // SendParameters()
        #endregion Send

        /// <summary>
        /// Forwards to VisaMain.GetPort and returns its result and out values unchanged.
        /// </summary>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            return VisaMain.GetPort(out input, out output, out output_str);
        }
        /// <summary>
        /// Forwards to VisaMain.GetModelNumber.
        /// </summary>
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }

        #endregion [Demonstration: Load / Set / Send]
    } // class VisaTdScdma
} //namespace
