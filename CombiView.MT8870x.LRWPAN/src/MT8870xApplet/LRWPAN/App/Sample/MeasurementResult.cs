/*
 * Turns one comma-separated measurement reply into a flat set of public fields. It reads four
 * result groups in a fixed order: modulation analysis, occupied bandwidth, SEM and ACLR. Each
 * group starts with an ON/OFF token, and its values are read only when that token is ON. A
 * trailing modulation block follows, and it is read again only when the first flag is ON. The
 * parsing constructor first calls Initialize, so any group that is OFF keeps zeros and an empty
 * judgement string. The eALLMEASResponse enum lists the token positions that this reading order
 * gives when every flag is ON.
 */
using System;
using System.Globalization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.Sample
{
    //
    // Measurement results
    //
    class MeasurementResult
    {
        //
        // Measurement Result
        //
        public bool Modulation_Analysis_ONOFF;              // ON/OFF
        /// <summary>
        /// The flag on the line above and these three are true only when their token, after Trim,
        /// is exactly "ON". Any other text, such as "OFF", "on" or an empty token, gives false, and
        /// then none of that group's values are read.
        /// </summary>
        public bool OccupiedBandwidth_ONOFF;                // ON/OFF
        public bool SEM_ONOFF;                              // ON/OFF
        public bool ALCR_ONOFF;                             // ON/OFF


        /// <summary>
        /// Every numeric field stays 0 when its group's flag is OFF, so a real measured 0 can only
        /// be told apart from "not measured" by checking the group's flag.
        /// </summary>
        public double Tx_Power_dBm_ave;
        public double Tx_Power_dBm_max;
        public double Tx_Power_dBm_min;
        public double Tx_Power_mW_ave;
        public double Tx_Power_mW_max;
        public double Tx_Power_mW_min;
        public double Carrier_Frequency_Error_Hz_ave;
        public double Carrier_Frequency_Error_Hz_max;
        public double Carrier_Frequency_Error_Hz_min;
        public double Carrier_Frequency_Error_ppm_ave;
        public double Carrier_Frequency_Error_ppm_max;
        public double Carrier_Frequency_Error_ppm_min;
        public double Carrier_Frequency_ave;
        public double Carrier_Frequency_max;
        public double Carrier_Frequency_min;
        public double EVM_ave;
        public double EVM_max;
        public double EVM_min;
        public double Peak_Code_Domain_Error_ave;
        public double Peak_Code_Domain_Error_max;
        public double Peak_Code_Domain_Error_min;
        public double CPICH_Power_dB_ave;
        public double CPICH_Power_dB_max;
        public double CPICH_Power_dB_min;
        public double CPICH_Power_dBm_ave;
        public double CPICH_Power_dBm_max;
        public double CPICH_Power_dBm_min;
        public double Relative_Code_Domain_Error_ave;
        public double Relative_Code_Domain_Error_max;
        public double Relative_Code_Domain_Error_min;
        public double Peak_EVM_ave;
        public double Peak_EVM_max;
        public double Peak_EVM_min;
        public double IQ_Origin_Offset_ave;
        public double IQ_Origin_Offset_max;
        public double IQ_Origin_Offset_min;
        /// <summary>
        /// These four come from the trailing modulation block and are parsed as doubles like the
        /// rest, so a token such as "12" gives 12.0.
        /// </summary>
        public double Scrambling_Code;
        public double Parameters_of_Peak_Code_Domain_Error_CH;
        public double Parameters_of_Peak_Code_Domain_Error_SF;
        public double Parameters_of_Peak_Code_Domain_Error_Slot;
        public double Occupied_Bandwidth_Hz_ave;
        public double Occupied_Bandwidth_Hz_max;
        public double Occupied_Bandwidth_Hz_min;
        /// <summary>
        /// Holds the raw SEM judgement token exactly as split. It is not trimmed or parsed, so any
        /// surrounding spaces in the reply are kept. It is "" when SEM is OFF.
        /// </summary>
        public string SEM_judgement;
        public double Range_E_minus_range_dBm_ave;
        public double Range_E_minus_range_dB_ave;
        public double Range_D_minus_range_dBm_ave;
        public double Range_D_minus_range_dB_ave;
        public double Range_C_minus_range_dBm_ave;
        public double Range_C_minus_range_dB_ave;
        public double Range_B_minus_range_dBm_ave;
        public double Range_B_minus_range_dB_ave;
        public double Range_A_minus_range_dBm_ave;
        public double Range_A_minus_range_dB_ave;
        public double Range_A_plus_range_dBm_ave;
        public double Range_A_plus_range_dB_ave;
        public double Range_B_plus_range_dBm_ave;
        public double Range_B_plus_range_dB_ave;
        public double Range_C_plus_range_dBm_ave;
        public double Range_C_plus_range_dB_ave;
        public double Range_D_plus_range_dBm_ave;
        public double Range_D_plus_range_dB_ave;
        public double Range_E_plus_range_dBm_ave;
        public double Range_E_plus_range_dB_ave;
        /// <summary>
        /// ACLR values, filled in the order minus 10, minus 5, plus 5, plus 10, with ave, max and
        /// min for each.
        /// </summary>
        public double minus_10_MHz_ave;
        public double minus_10_MHz_max;
        public double minus_10_MHz_min;
        public double minus_5_MHz_ave;
        public double minus_5_MHz_max;
        public double minus_5_MHz_min;
        public double plus_5_MHz_ave;
        public double plus_5_MHz_max;
        public double plus_5_MHz_min;
        public double plus_10_MHz_ave;
        public double plus_10_MHz_max;
        public double plus_10_MHz_min;

        //
        // Constructor
        //
        public MeasurementResult(string visaResult)
        {
            // Initialize
            Initialize();
            // Measurment Result split
            int nCount = 0;
            // No count check is made. A reply shorter than its flags demand throws
            // IndexOutOfRangeException from the constructor. Any token that double.Parse rejects
            // under the invariant culture throws FormatException. In both cases no object is
            // returned.
            string[] strArg = visaResult.Split(',');
            // Modulation_Analysis_ONOFF
            Modulation_Analysis_ONOFF = strArg[nCount].Trim() == "ON" ? true : false;
            // nCount is a single cursor into strArg. Every read is followed by an increment, so
            // where a token sits depends on which earlier flags were ON. Reordering or dropping
            // any read shifts every field after it.
            nCount++;
            // When ON, this group takes 27 tokens, one ave/max/min triple for each of nine
            // quantities. With the flag at index 0, they sit at indices 1 to 27.
            if (Modulation_Analysis_ONOFF == true)
            {
                // TX Power EnhBlock1[dbm]
                Tx_Power_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Tx_Power_dBm_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Tx_Power_dBm_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                // TX Power EnhBlock1[mW]
                Tx_Power_mW_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Tx_Power_mW_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Tx_Power_mW_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                // The carrier frequency triple is read before the carrier frequency error values.
                // This matches both the reply layout this code expects and the order of the enum
                // below.
                Carrier_Frequency_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Carrier_Frequency_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Carrier_Frequency_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                // Carrier Frequency Error
                Carrier_Frequency_Error_Hz_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Carrier_Frequency_Error_Hz_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Carrier_Frequency_Error_Hz_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Carrier_Frequency_Error_ppm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Carrier_Frequency_Error_ppm_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Carrier_Frequency_Error_ppm_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                // EVM
                EVM_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                EVM_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                EVM_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                // Peak Code Domain Error
                Peak_Code_Domain_Error_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Peak_Code_Domain_Error_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Peak_Code_Domain_Error_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                // CPICH Power
                CPICH_Power_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                CPICH_Power_dB_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                CPICH_Power_dB_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                CPICH_Power_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                CPICH_Power_dBm_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                CPICH_Power_dBm_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
            }

            // Occupied Bandwidth
            OccupiedBandwidth_ONOFF = strArg[nCount].Trim() == "ON" ? true : false;
            // This flag's index depends on the first flag. With the reply
            // "OFF,ON,1e6,1.1e6,0.9e6,OFF,OFF", modulation is false at index 0 and this flag is at
            // index 1. The three bandwidth values are at 2 to 4, SEM is OFF at 5 and ACLR is OFF
            // at 6. The trailing block is skipped, so exactly 7 tokens are used.
            nCount++;
            if (OccupiedBandwidth_ONOFF == true)
            {
                // Numeric tokens are not trimmed here. double.Parse with only a format provider
                // uses NumberStyles.Float with AllowThousands, which allows leading and trailing
                // white space and exponent forms such as "1.5E+06". The invariant culture fixes
                // '.' as the decimal separator whatever the machine's locale is.
                Occupied_Bandwidth_Hz_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Occupied_Bandwidth_Hz_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Occupied_Bandwidth_Hz_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
            }

            // SEM
            SEM_ONOFF = strArg[nCount].Trim() == "ON" ? true : false;
            nCount++;
            // When ON, the SEM group takes 21 tokens. First come 20 numbers, a dBm and dB pair for
            // each range from E minus through A minus, then A plus through E plus. Last comes the
            // judgement text.
            if (SEM_ONOFF == true)
            {
                Range_E_minus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_E_minus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_D_minus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_D_minus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_C_minus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_C_minus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_B_minus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_B_minus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_A_minus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_A_minus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_A_plus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_A_plus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_B_plus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_B_plus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_C_plus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_C_plus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_D_plus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_D_plus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_E_plus_range_dBm_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Range_E_plus_range_dB_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                // The judgement is the last token of the SEM group and is stored as text without
                // parsing, so any word the reply puts here is accepted.
                SEM_judgement = strArg[nCount];
                nCount++;
            }

            // ACLR
            ALCR_ONOFF = strArg[nCount].Trim() == "ON" ? true : false;
            nCount++;
            // When ON, the ACLR group takes 12 tokens.
            if (ALCR_ONOFF == true)
            {
                minus_10_MHz_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                minus_10_MHz_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                minus_10_MHz_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                minus_5_MHz_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                minus_5_MHz_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                minus_5_MHz_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                plus_5_MHz_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                plus_5_MHz_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                plus_5_MHz_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                plus_10_MHz_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                plus_10_MHz_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                plus_10_MHz_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
            }

            // This trailing block is controlled by the flag read at index 0, not by any token at
            // this position. The groups in between do not affect whether it runs, only where it
            // starts.
            if (Modulation_Analysis_ONOFF == true)
            {
                // Modulation_Analysis_ONOFF (repeated)
                nCount++;
                // The increment above skips one token without reading it, so its content never
                // matters. With all four flags ON, the skipped token is index 67, Peak_EVM_ave is
                // 68 and Relative_Code_Domain_Error_min is 80. A full reply therefore needs 81
                // tokens, while all flags OFF needs only 4.
                Peak_EVM_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Peak_EVM_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Peak_EVM_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                IQ_Origin_Offset_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                IQ_Origin_Offset_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                IQ_Origin_Offset_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Scrambling_Code = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Parameters_of_Peak_Code_Domain_Error_CH = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Parameters_of_Peak_Code_Domain_Error_SF = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Parameters_of_Peak_Code_Domain_Error_Slot = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Relative_Code_Domain_Error_ave = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Relative_Code_Domain_Error_max = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                nCount++;
                Relative_Code_Domain_Error_min = double.Parse(strArg[nCount], CultureInfo.InvariantCulture);
                // Tokens after the last one read are ignored, so a reply with extra trailing
                // fields parses the same as one without them.
                nCount++;
            }
        }

        //
        // Constructor
        //
        public MeasurementResult()
        {
            // Initialize
            Initialize();
        }

        //
        // Initialize
        //
        public void Initialize()
        {
            // Measurement Result
            Modulation_Analysis_ONOFF = false;
            // Both constructors call this before anything else. It is public, so an existing
            // object can be cleared back to the same state, with all flags false, every number 0
            // and the judgement "".
            OccupiedBandwidth_ONOFF = false;
            SEM_ONOFF = false;
            ALCR_ONOFF = false;
            Tx_Power_dBm_ave = 0;
            Tx_Power_dBm_max = 0;
            Tx_Power_dBm_min = 0;
            Tx_Power_mW_ave = 0;
            Tx_Power_mW_max = 0;
            Tx_Power_mW_min = 0;
            Carrier_Frequency_Error_Hz_ave = 0;
            Carrier_Frequency_Error_Hz_max = 0;
            Carrier_Frequency_Error_Hz_min = 0;
            Carrier_Frequency_Error_ppm_ave = 0;
            Carrier_Frequency_Error_ppm_max = 0;
            Carrier_Frequency_Error_ppm_min = 0;
            Carrier_Frequency_ave = 0;
            Carrier_Frequency_max = 0;
            Carrier_Frequency_min = 0;
            EVM_ave = 0;
            EVM_max = 0;
            EVM_min = 0;
            Peak_Code_Domain_Error_ave = 0;
            Peak_Code_Domain_Error_max = 0;
            Peak_Code_Domain_Error_min = 0;
            CPICH_Power_dB_ave = 0;
            CPICH_Power_dB_max = 0;
            CPICH_Power_dB_min = 0;
            CPICH_Power_dBm_ave = 0;
            CPICH_Power_dBm_max = 0;
            CPICH_Power_dBm_min = 0;
            Relative_Code_Domain_Error_ave = 0;
            Relative_Code_Domain_Error_max = 0;
            Relative_Code_Domain_Error_min = 0;
            Peak_EVM_ave = 0;
            Peak_EVM_max = 0;
            Peak_EVM_min = 0;
            IQ_Origin_Offset_ave = 0;
            IQ_Origin_Offset_max = 0;
            IQ_Origin_Offset_min = 0;
            Scrambling_Code = 0;
            Parameters_of_Peak_Code_Domain_Error_CH = 0;
            Parameters_of_Peak_Code_Domain_Error_SF = 0;
            Parameters_of_Peak_Code_Domain_Error_Slot = 0;
            Occupied_Bandwidth_Hz_ave = 0;
            Occupied_Bandwidth_Hz_max = 0;
            Occupied_Bandwidth_Hz_min = 0;
            // Setting "" here means SEM_judgement is never null after construction, even when the
            // SEM group is OFF or the parameterless constructor is used.
            SEM_judgement = "";
            Range_E_minus_range_dBm_ave = 0;
            Range_E_minus_range_dB_ave = 0;
            Range_D_minus_range_dBm_ave = 0;
            Range_D_minus_range_dB_ave = 0;
            Range_C_minus_range_dBm_ave = 0;
            Range_C_minus_range_dB_ave = 0;
            Range_B_minus_range_dBm_ave = 0;
            Range_B_minus_range_dB_ave = 0;
            Range_A_minus_range_dBm_ave = 0;
            Range_A_minus_range_dB_ave = 0;
            Range_A_plus_range_dBm_ave = 0;
            Range_A_plus_range_dB_ave = 0;
            Range_B_plus_range_dBm_ave = 0;
            Range_B_plus_range_dB_ave = 0;
            Range_C_plus_range_dBm_ave = 0;
            Range_C_plus_range_dB_ave = 0;
            Range_D_plus_range_dBm_ave = 0;
            Range_D_plus_range_dB_ave = 0;
            Range_E_plus_range_dBm_ave = 0;
            Range_E_plus_range_dB_ave = 0;
            minus_10_MHz_ave = 0;
            minus_10_MHz_max = 0;
            minus_10_MHz_min = 0;
            minus_5_MHz_ave = 0;
            minus_5_MHz_max = 0;
            minus_5_MHz_min = 0;
            plus_5_MHz_ave = 0;
            plus_5_MHz_max = 0;
            plus_5_MHz_min = 0;
            plus_10_MHz_ave = 0;
            plus_10_MHz_max = 0;
            plus_10_MHz_min = 0;
        }

        //
        // Offset
        //
        public enum eALLMEASResponse : int
        {
            /// <summary>
            /// Each member's value is its zero-based token position. The values run from 0 for this
            /// member up to 80 for Relative_Code_Domain_Error_min, 81 positions in all. They match
            /// the indices the constructor uses only when all four flags are ON.
            /// </summary>
            Modulation_Analysis_ONOFF,              // Measurement Result
            Tx_Power_dBm_ave,                       // TX Power EnhBlock1[dbm]
            Tx_Power_dBm_max,
            Tx_Power_dBm_min,
            Tx_Power_mW_ave,                        // TX Power EnhBlock1[mW]
            Tx_Power_mW_max,
            Tx_Power_mW_min,
            Carrier_Frequency_ave,
            Carrier_Frequency_max,
            Carrier_Frequency_min,
            Carrier_Frequency_Error_Hz_ave,         // Carrier Frequency Error
            Carrier_Frequency_Error_Hz_max,
            Carrier_Frequency_Error_Hz_min,
            Carrier_Frequency_Error_ppm_ave,
            Carrier_Frequency_Error_ppm_max,
            Carrier_Frequency_Error_ppm_min,
            EVM_ave,                                // EVM
            EVM_max,
            EVM_min,
            Peak_Code_Domain_Error_ave,             // Peak Code Domain Error
            Peak_Code_Domain_Error_max,
            Peak_Code_Domain_Error_min,
            CPICH_Power_dB_ave,                     // CPICH Power
            CPICH_Power_dB_max,
            CPICH_Power_dB_min,
            CPICH_Power_dBm_ave,
            CPICH_Power_dBm_max,
            CPICH_Power_dBm_min,
            /// <summary>
            /// Its value is 28, the position this flag takes after the 1 + 27 modulation tokens. If
            /// modulation is OFF, the constructor finds this flag at index 1 instead, and every
            /// later position is 27 lower.
            /// </summary>
            OccupiedBandwidth_ONOFF,                // Occupied Bandwidth
            Occupied_Bandwidth_Hz_ave,
            Occupied_Bandwidth_Hz_max,
            Occupied_Bandwidth_Hz_min,
            /// <summary>
            /// Its value is 32, after the 3 bandwidth values at 29 to 31. The 20 SEM numbers are at
            /// 33 to 52 and the judgement is at 53.
            /// </summary>
            SEM_ONOFF,                              // SEM
            Range_E_minus_range_dBm_ave,
            Range_E_minus_range_dB_ave,
            Range_D_minus_range_dBm_ave,
            Range_D_minus_range_dB_ave,
            Range_C_minus_range_dBm_ave,
            Range_C_minus_range_dB_ave,
            Range_B_minus_range_dBm_ave,
            Range_B_minus_range_dB_ave,
            Range_A_minus_range_dBm_ave,
            Range_A_minus_range_dB_ave,
            Range_A_plus_range_dBm_ave,
            Range_A_plus_range_dB_ave,
            Range_B_plus_range_dBm_ave,
            Range_B_plus_range_dB_ave,
            Range_C_plus_range_dBm_ave,
            Range_C_plus_range_dB_ave,
            Range_D_plus_range_dBm_ave,
            Range_D_plus_range_dB_ave,
            Range_E_plus_range_dBm_ave,
            Range_E_plus_range_dB_ave,
            SEM_judgement,
            /// <summary>
            /// Its value is 54. This is the position the constructor reads into ALCR_ONOFF, and the
            /// ACLR values follow at 55 to 66.
            /// </summary>
            ACLR_ONOFF,                             // ACLR
            minus_10_MHz_ave,
            minus_10_MHz_max,
            minus_10_MHz_min,
            minus_5_MHz_ave,
            minus_5_MHz_max,
            minus_5_MHz_min,
            plus_5_MHz_ave,
            plus_5_MHz_max,
            plus_5_MHz_min,
            plus_10_MHz_ave,
            plus_10_MHz_max,
            plus_10_MHz_min,
            /// <summary>
            /// Its value is 67, the token the constructor skips before the trailing modulation
            /// block.
            /// </summary>
            Modulation_Analysis_ONOFF_dummy,
            Peak_EVM_ave,
            Peak_EVM_max,
            Peak_EVM_min,
            IQ_Origin_Offset_ave,
            IQ_Origin_Offset_max,
            IQ_Origin_Offset_min,
            Scrambling_Code,
            Parameters_of_Peak_Code_Domain_Error_CH,
            Parameters_of_Peak_Code_Domain_Error_SF,
            Parameters_of_Peak_Code_Domain_Error_Slot,
            Relative_Code_Domain_Error_ave,
            Relative_Code_Domain_Error_max,
            /// <summary>
            /// The last member is 80, so a reply with every group ON is expected to hold 81
            /// comma-separated tokens.
            /// </summary>
            Relative_Code_Domain_Error_min,
        }
    }
}
