/*
 * Parses three comma-separated instrument response strings into one record of IEEE 802.15.4
 * transmitter measurement values. The three-string constructor reads each response strictly by
 * position, so the field order in each string must match the order of the assignments. The
 * parameterless constructor and Initialize give a zeroed record with empty judgement strings.
 * Whether four extra EVM values are read from the first response depends on a capability check on
 * the panel passed in.
 */
using System;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    /// <summary>
    /// Holds results as public mutable fields. Most numeric values come in average/maximum pairs,
    /// and the two judgement fields are strings kept as received, minus surrounding whitespace.
    /// </summary>
    class MeasurementResult
    {
        public double FrequencyError_Hz_ave;
        public double FrequencyError_Hz_max;
        public double FrequencyError_ppm_ave;
        public double FrequencyError_ppm_max;
        public double TxPower_dBm_ave;
        public double TxPower_dBm_max;
        public double TxPower_mW_ave;
        public double TxPower_mW_max;
        public double EVM_RMS_per_ave;
        public double EVM_RMS_per_max;
        public double EVM_Peak_per_ave;
        public double EVM_Peak_per_max;
        public double OriginOffset_dB_ave;
        public double OriginOffset_dB_max;
        public double SymbolRateError_ppm_ave;
        public double SymbolRateError_ppm_max;
        public double TimeOffset_symbol_ave;
        public double TimeOffset_us_ave;
        /// <summary>
        /// These four Offset EVM values are read from the first response right after the milliwatt
        /// power pair and before the origin offset, not in the order the fields are declared here.
        /// </summary>
        public double Offset_EVM_RMS_per_ave;
        public double Offset_EVM_RMS_per_max;
        public double Offset_EVM_Peak_per_ave;
        public double Offset_EVM_Peak_per_max;
        public string Total_judge;
        public double Reference_level_dBm;
        public string Offset1_judge;
        public double Offset1_peak_MHz;
        public double Offset1_margin_dBm;
        public double Offset1_margin_dB;
        public int SettingBurstCount;
        public int DetectionBurstCount;

        /// <summary>
        /// Each response is split on commas and consumed front to back, with splitcnt as the
        /// cursor. A short response throws IndexOutOfRangeException and a non-numeric field throws
        /// FormatException, so no object is produced. The first response must hold 18 numeric
        /// fields, or 22 when the EVM capability is reported. The second needs 6 fields and the
        /// third 2, and any extra trailing fields are ignored.
        /// </summary>
        public MeasurementResult( PanelIEEE802_15_4 p,string visaResult1,string visaResult2, string visaResult3)
        {
            Initialize();

            string convwork = "";
            int splitcnt = 0;
            string[] result1 = visaResult1.Split(',');
            FrequencyError_Hz_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            FrequencyError_Hz_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            FrequencyError_ppm_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            FrequencyError_ppm_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            TxPower_dBm_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            TxPower_dBm_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            // The milliwatt power fields are read into convwork first, so that a field equal to
            // exactly "999999" can be swapped for "999999.999999999" before parsing. Any other
            // text, including "999999.0", is parsed unchanged.
            convwork = result1[splitcnt];
            if(convwork == "999999"){
                convwork = "999999.999999999";
            }
            TxPower_mW_ave = double.Parse(convwork, CultureInfo.InvariantCulture);
            splitcnt++;
            convwork = result1[splitcnt];
            if(convwork == "999999"){
                convwork = "999999.999999999";
            }
            TxPower_mW_max = double.Parse(convwork, CultureInfo.InvariantCulture);
            splitcnt++;
            
            Offset_EVM_RMS_per_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            Offset_EVM_RMS_per_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            Offset_EVM_Peak_per_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            Offset_EVM_Peak_per_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            OriginOffset_dB_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            OriginOffset_dB_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            SymbolRateError_ppm_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            SymbolRateError_ppm_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            TimeOffset_symbol_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            TimeOffset_us_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            // The four EVM values are read only when the panel reports SUP_FUNC_EVM_CALC_REF.
            // Without it they become NaN rather than the 0 left by Initialize, and the cursor does
            // not advance.
            if (p.CheckFunctionSupport( PanelIEEE802_15_4.eSupportFuntion.SUP_FUNC_EVM_CALC_REF))
            {
                EVM_RMS_per_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
                splitcnt++;
                EVM_RMS_per_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
                splitcnt++;
                EVM_Peak_per_ave = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
                splitcnt++;
                EVM_Peak_per_max = double.Parse(result1[splitcnt], CultureInfo.InvariantCulture);
                splitcnt++;
            }
            else
            {
                EVM_RMS_per_ave = double.NaN;
                EVM_RMS_per_max = double.NaN;
                EVM_Peak_per_ave = double.NaN;
                EVM_Peak_per_max = double.NaN;
            }

            // The cursor restarts at 0 for each response because each one is split into its own
            // array.
            splitcnt = 0;
            string[] result2 = visaResult2.Split(',');
            // The judgement strings are trimmed explicitly, while double.Parse with its default
            // number style already accepts surrounding whitespace in the numeric fields.
            Total_judge = result2[splitcnt].Trim();
            splitcnt++;
            Reference_level_dBm = double.Parse(result2[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            Offset1_judge = result2[splitcnt].Trim();
            splitcnt++;
            Offset1_peak_MHz = double.Parse(result2[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            Offset1_margin_dBm = double.Parse(result2[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;
            Offset1_margin_dB = double.Parse(result2[splitcnt], CultureInfo.InvariantCulture);
            splitcnt++;

            splitcnt = 0;
            string[] result3 = visaResult3.Split(',');
            SettingBurstCount = int.Parse(result3[splitcnt]);
            splitcnt++;
            DetectionBurstCount = int.Parse(result3[splitcnt]);
            splitcnt++;

            return;
        }

        public MeasurementResult ()
        {
            Initialize();
            return;
        }

        /// <summary>
        /// Resets every field to 0 or an empty string, including the EVM values the parsing
        /// constructor may set to NaN. Because it is public, it can also clear an existing instance
        /// for reuse.
        /// </summary>
        public void Initialize()
        {
            FrequencyError_Hz_ave = 0;
            FrequencyError_Hz_max = 0;
            FrequencyError_ppm_ave = 0;
            FrequencyError_ppm_max = 0;
            TxPower_dBm_ave = 0;
            TxPower_dBm_max = 0;
            TxPower_mW_ave = 0;
            TxPower_mW_max = 0;
            EVM_RMS_per_ave = 0;
            EVM_RMS_per_max = 0;
            EVM_Peak_per_ave = 0;
            EVM_Peak_per_max = 0;
            OriginOffset_dB_ave = 0;
            OriginOffset_dB_max = 0;
            SymbolRateError_ppm_ave = 0;
            SymbolRateError_ppm_max = 0;
            TimeOffset_symbol_ave = 0;
            TimeOffset_us_ave = 0;
            Offset_EVM_RMS_per_ave = 0;
            Offset_EVM_RMS_per_max = 0;
            Offset_EVM_Peak_per_ave = 0;
            Offset_EVM_Peak_per_max = 0;
            Total_judge = "";
            Reference_level_dBm = 0;
            Offset1_judge = "";
            Offset1_peak_MHz = 0;
            Offset1_margin_dBm = 0;
            Offset1_margin_dB = 0;
            SettingBurstCount = 0;
            DetectionBurstCount = 0;

            return;
        }

    }
}
