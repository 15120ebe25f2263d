/*
 * Reads carrier settings, including the SCC1 variants, back from the instrument; each getter sends
 * one query through VisaMain and converts the reply. String getters return the reply text without
 * checking success. Channel, input level and frequency getters return -1 when the query fails and
 * parse the text otherwise, while RB, band and other integer getters pass on VisaMain.QueryInt's
 * result. The frame type methods also keep the shared _IsTdd flag in step, and LoadTddItem copies
 * TDD-related settings into a PanelLte, choosing them by applet version.
 */
using System;
using System.Globalization;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    partial class VisaLte
    {
        /// <summary>
        /// Returns whatever text the query put in its out argument; the success flag is discarded,
        /// as in the other string getters here.
        /// </summary>
        public static string GetChCoding()
        {
            string chCoding = "";
            VisaMain.Query("CHCODING?", out chCoding);
            return chCoding;
        }
        public static string GetMeasurementCarrier()
        {
            string and = "";
            VisaMain.Query("MCARRIER?", out and);
            return and;
        }
        /// <summary>
        /// -1 signals a failed query; a successful reply that is not an integer makes int.Parse
        /// throw instead of returning.
        /// </summary>
        public static int GetULChannel()
        {
            bool success = true;
            string ulChannel = "";
            success = VisaMain.Query("ULCHAN?", out ulChannel);
            if (!success) return -1;
            return int.Parse(ulChannel);
        }
		/// <summary>
		/// SCC1 variants send the same query with an _SCC1 suffix and handle the reply the same
		/// way.
		/// </summary>
		public static int GetULChannel_SCC1()
        {
            bool success = true;
            string ulChannel = "";
            success = VisaMain.Query("ULCHAN_SCC1?", out ulChannel);
            if (!success) return -1;
            return int.Parse(ulChannel);
        }
        public static int GetDLChannel()
        {
            bool success = true;
            string dlChannel = "";
            success = VisaMain.Query("DLCHAN?", out dlChannel);
            if (!success) return -1;
            return int.Parse(dlChannel);
        }
        /// <summary>
        /// Parsing with the invariant culture reads a reply such as "-10.5" as -10.5 whatever the
        /// machine's regional settings; a failed query returns -1.
        /// </summary>
        public static double GetInputLevel()
        {
            bool success = true;
            string inputLevel = "";
            success = VisaMain.Query("ILVL?", out inputLevel);
            if (!success) return -1;
            return double.Parse(inputLevel, CultureInfo.InvariantCulture);
        }
		public static double GetInputLevel_SCC1()
        {
            bool success = true;
            string inputLevel = "";
            success = VisaMain.Query("ILVL_SCC1?", out inputLevel);
            if (!success) return -1;
            return double.Parse(inputLevel, CultureInfo.InvariantCulture);
        }
		/// <summary>
		/// Returns the uplink frequency as the instrument reports it, or -1 if the query fails;
		/// double.Parse uses the invariant culture.
		/// </summary>
		public static double GetFrequency()
        {
            bool success = true;
            string result = "";
            success = VisaMain.Query("ULFREQ?", out result);
            if (!success) return -1;
            return double.Parse(result, CultureInfo.InvariantCulture);
        }
		public static double GetFrequency_SCC1()
        {
            bool success = true;
            string result = "";
            success = VisaMain.Query("ULFREQ_SCC1?", out result);
            if (!success) return -1;
            return double.Parse(result, CultureInfo.InvariantCulture);
        }
        public static string GetChannelBandWidth()
        {
            string bw = "";
            VisaMain.Query("BANDWIDTH?", out bw);
            return bw;
        }
		public static string GetChannelBandWidth_SCC1()
        {
            string bw = "";
            VisaMain.Query("BANDWIDTH_SCC1?", out bw);
            return bw;
        }
        /// <summary>
        /// On a successful reply _IsTdd becomes true for TDD in any letter case, such as "tdd", and
        /// false for any other text; a failed query leaves the flag unchanged.
        /// </summary>
        public static string GetFrameType()
        {
            string frameType = "";
            bool success = VisaMain.Query("FRAMETYPE?", out frameType);
            if (success)
            {
                _IsTdd = frameType.ToUpper().Equals("TDD");
            }
            return frameType;
        }

        /// <summary>
        /// Updates _IsTdd from the requested value only when the write succeeds, so a rejected
        /// command leaves the flag as it was.
        /// </summary>
        public static bool SetFrameType(string frameType)
        {
            bool success = VisaMain.Write("FRAMETYPE " + frameType);
            if (success)
                _IsTdd = frameType.ToUpper().Equals("TDD");
            return success;
        }
		
		/// <summary>
		/// Writes the same _IsTdd as the primary methods, so the last successful frame type call
		/// decides it; for example, SetFrameType("TDD") followed by GetFrameType_SCC1 reading FDD
		/// leaves it false.
		/// </summary>
		public static string GetFrameType_SCC1()
        {
            string frameType = "";
            bool success = VisaMain.Query("FRAMETYPE_SCC1?", out frameType);
            if (success)
            {
                _IsTdd = frameType.ToUpper().Equals("TDD");
            }
            return frameType;
        }

        public static bool SetFrameType_SCC1(string frameType)
        {
            bool success = VisaMain.Write("FRAMETYPE_SCC1 " + frameType);
            if (success)
                _IsTdd = frameType.ToUpper().Equals("TDD");
            return success;
        }
        public static string GetUlRmcConfiguration()
        {
            string config = "";
            VisaMain.Query("CHCONFIG?", out config);
            return config;
        }
        public static string GetUlRmcModulation()
        {
            string modulation = "";
            VisaMain.Query("ULRMC_MOD?", out modulation);
            return modulation;
        }
		public static string GetUlRmcModulation_SCC1()
        {
            string modulation = "";
            VisaMain.Query("ULRMC_MOD_SCC1?", out modulation);
            return modulation;
        }
        /// <summary>
        /// There is no success check or -1 substitution here; the value is whatever QueryInt
        /// returns for this query.
        /// </summary>
        public static int GetUlRmcNumberofRB()
        {
            int nRB = VisaMain.QueryInt("ULRMC_RB?");
            return nRB;
        }
		public static int GetUlRmcNumberofRB_SCC1()
        {
            int nRB = VisaMain.QueryInt("ULRMC_RB_SCC1?");
            return nRB;
        }
        public static int GetULRB_START()
        {
            int rb = VisaMain.QueryInt("ULRB_START?");
            return rb;
        }
		public static int GetULRB_START_SCC1()
        {
            int rb = VisaMain.QueryInt("ULRB_START_SCC1?");
            return rb;
        }
        /// <summary>
        /// Only an exact, case-sensitive ON reply yields On; any other text, including whatever a
        /// failed query leaves, yields Off.
        /// </summary>
        public static OnOffSelector GetLongSpanSearch()
        {
            string result = "";
            VisaMain.Query("LONGSEARCH?", out result);
            if (result == "ON") return OnOffSelector.On;
            return OnOffSelector.Off;
        }
        public static OnOffSelector GetGroupHopping()
        {
            string result = "";
            VisaMain.Query("GROUPHOP?", out result);
            if (result == "ON") return OnOffSelector.On;
            return OnOffSelector.Off;
        }
        public static string GetFrequencyErrorRange()
        {
            string feRange = "";
            VisaMain.Query("FREQERRRNG?", out feRange);
            return feRange;
        }
        public static int GetNRBCQI()
        {
            int rb = VisaMain.QueryInt("NRBCQI?");
            return rb;
        }
        public static int GetDeltaSS()
        {
            int deltaSS = VisaMain.QueryInt("DELTASS?");
            return deltaSS;
        }
        public static string GetUlAdditionalSpectrumEmission()
        {
            string ns = "";
            VisaMain.Query("SIB2_NS?", out ns);
            return ns;
        }
        public static int GetOperationBand()
        {
            int band = VisaMain.QueryInt("BAND?");
            return band;
        }
		public static int GetOperationBand_SCC1()
        {
            int band = VisaMain.QueryInt("BAND_SCC1?");
            return band;
        }
        public static string GetTestEnvironment()
        {
            string env = "";
            VisaMain.Query("TESTENV?", out env);
            return env;
        }
        public static string GetInBandECarrierLeakageFreq()
        {
            string carrFreq = "";
            VisaMain.Query("IBEM_CLFR?", out carrFreq);
            return carrFreq;
        }
        public static string GetInBandECarrierLeakageTemp()
        {
            string carrTemp = "";
            VisaMain.Query("TP_INBANDE_LEAK?", out carrTemp);
            return carrTemp;
        }
        public static string GetInBandECarrierLeakageTemp_SCC1()
        {
            string carrTemp = "";
            VisaMain.Query("TP_INBANDE_LEAK_SCC1?", out carrTemp);
            return carrTemp;
        }
        public static int GetLossTable_SCC1()
        {
            int lossIndex = VisaMain.QueryInt("EXTLOSSINDEX_SCC1?");
            return lossIndex;
        }
        /// <summary>
        /// Applets at or above VER_02_08_37B get the UL/DL configuration as a list selection, plus
        /// the SCC1 cell ID, trigger source and trigger delay. Older ones pass the configuration
        /// number to SetUplinkDownlinkConfiguration_old instead. Trigger level, trigger timeout,
        /// cell ID and cyclic shift are loaded in both cases.
        /// </summary>
        public static void LoadTddItem(PanelLte p)
        {
            if (p.checkAplVer() >= p.VER_02_08_37B)
            {
                //Uplink Downlink Configuration 
                ExSpecificAnalysisControl.SelectItemByValue(p.UplinkDownlinkConfiguration,
                      VisaMain.QueryInt("TDDULDLCONF?"));

                //Cell ID
                p.CellID_SCC1 = VisaMain.QueryInt("CELLID_SCC1?");
                
                //Trigger Source
                ExSpecificAnalysisControl.SelectItemByValue(p.TriggerSource,
                      VisaMain.Query("FMEAS_TRGSRC?"));

                //Trigger Delay 
                p.TriggerDelay = VisaMain.QueryInt("FMEAS_TRGDLY?");
            }
            else
            {
                p.SetUplinkDownlinkConfiguration_old(
                      VisaMain.QueryInt("TDDULDLCONF?"));
            }

            //Trigger Level 
            ExSpecificAnalysisControl.SelectItemByValue(p.TriggerLevel,
                    VisaMain.QueryInt("FMEAS_TRGLVL?"));

            //Trigger Timeout 
            ExSpecificAnalysisControl.SelectItemByValue(p.TriggerTimeout,
                    VisaMain.QueryInt("FMEAS_TRGTOUT?"));

            //Cell ID
            p.CellID = VisaMain.QueryInt("CELLID?");

            //Cyclic Shift
            ExSpecificAnalysisControl.SelectItemByValue(p.CyclicShift,
                    VisaMain.Query("CSHIFT?"));
        }

        /// <summary>
        /// With a debug connection no query is sent and a fixed version string is returned.
        /// </summary>
        public static string GetLTEVersion()
        {
            bool success = true;
            string errCode = "";
            if (VisaMain.IsDebugConnect)
            {
                errCode = "99.99.99b";
            }
            else
            {
                // This first query's response and success flag are overwritten by the next query,
                // so only the combined query decides the outcome.
                success = VisaMain.Query("SYSERRALL?", out errCode);
                success = VisaMain.Query("SYSVER?;SYSERRCODE?", out errCode);
                if (success)
                {
                    // The combined reply must split on ';' into exactly two fields with an error
                    // code of exactly 0. For example, "1.2.3;0" returns "1.2.3", while "1.2.3;5"
                    // or a reply with three fields returns an empty string.
                    string[] ver1 = errCode.Split(';');
                    if (ver1.Length == 2 && ver1[1] == "0")
                    {
                        errCode = ver1[0];
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            return errCode;
        }

        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }
    }
}
