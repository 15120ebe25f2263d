/*
 * Parses one comma-separated ALLMEAS? reply into the public result fields. The split fields are
 * walked by one cursor, _index. Each block first consumes its ON/OFF flag through _BlockIsOn, then
 * its values through the _Next overloads, and every call advances the cursor by one field per
 * value. Nothing checks which field is which, so the order of the calls in the constructor must
 * match the reply layout exactly. A block that is OFF consumes only its flag, and its fields keep
 * their NaN defaults.
 */
using System;
using System.Globalization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.WcdmaBs
{
    partial class VisaWcdmaBs
    {
        /// <summary>
        /// The results of one ALLMEAS? reply. The reply is five blocks, each led by ON or OFF and
        /// holding its values only when ON: modulation analysis (27 values), occupied bandwidth
        /// (3), SEM (20 range levels, then the PASS/FAIL judgement), ACLR (12), and the rest of the
        /// modulation analysis (14). Values of a block that is OFF stay NaN.
        /// </summary>
        public class MeasurementResult
        {
            /// <summary>
            /// Filled by the first block as ave, max, min triples, in the order these lines declare
            /// them.
            /// </summary>
            public double Tx_Power_dBm_ave = double.NaN, Tx_Power_dBm_max = double.NaN, Tx_Power_dBm_min = double.NaN;
            public double Carrier_Frequency_Error_Hz_ave = double.NaN, Carrier_Frequency_Error_Hz_max = double.NaN, Carrier_Frequency_Error_Hz_min = double.NaN;
            public double Carrier_Frequency_Error_ppm_ave = double.NaN, Carrier_Frequency_Error_ppm_max = double.NaN, Carrier_Frequency_Error_ppm_min = double.NaN;
            public double Carrier_Frequency_ave = double.NaN, Carrier_Frequency_max = double.NaN, Carrier_Frequency_min = double.NaN;
            public double EVM_ave = double.NaN, EVM_max = double.NaN, EVM_min = double.NaN;
            public double Peak_Code_Domain_Error_ave = double.NaN, Peak_Code_Domain_Error_max = double.NaN, Peak_Code_Domain_Error_min = double.NaN;
            public double CPICH_Power_dB_ave = double.NaN, CPICH_Power_dB_max = double.NaN, CPICH_Power_dB_min = double.NaN;
            public double CPICH_Power_dBm_ave = double.NaN, CPICH_Power_dBm_max = double.NaN, CPICH_Power_dBm_min = double.NaN;
            public double Relative_Code_Domain_Error_ave = double.NaN, Relative_Code_Domain_Error_max = double.NaN, Relative_Code_Domain_Error_min = double.NaN;

            /// <summary>
            /// These modulation values are filled by the fifth block, not the first, although they
            /// are declared beside the first block's fields.
            /// </summary>
            public double Tx_Power_UnSync_dBm_cur = double.NaN;
            public double Peak_EVM_ave = double.NaN, Peak_EVM_max = double.NaN, Peak_EVM_min = double.NaN;
            public double IQ_Origin_Offset_ave = double.NaN, IQ_Origin_Offset_max = double.NaN, IQ_Origin_Offset_min = double.NaN;
            /// <summary>
            /// Parsed through _Next like every other value, so the code is held as a double.
            /// </summary>
            public double Scrambling_Code = double.NaN;
            public double Parameters_of_Peak_Code_Domain_Error_CH = double.NaN, Parameters_of_Peak_Code_Domain_Error_SF = double.NaN, Parameters_of_Peak_Code_Domain_Error_Slot = double.NaN;

            public double Occupied_Bandwidth_Hz_ave = double.NaN;

            public string SEM_judgement = "-";
            /// <summary>
            /// Each pair holds the absolute level in dBm, then the relative level in dB. Ranges are
            /// read from E minus down to A minus, then from A plus up to E plus.
            /// </summary>
            public double Range_E_minus_range_dBm_ave = double.NaN, Range_E_minus_range_dB_ave = double.NaN;
            public double Range_D_minus_range_dBm_ave = double.NaN, Range_D_minus_range_dB_ave = double.NaN;
            public double Range_C_minus_range_dBm_ave = double.NaN, Range_C_minus_range_dB_ave = double.NaN;
            public double Range_B_minus_range_dBm_ave = double.NaN, Range_B_minus_range_dB_ave = double.NaN;
            public double Range_A_minus_range_dBm_ave = double.NaN, Range_A_minus_range_dB_ave = double.NaN;
            public double Range_A_plus_range_dBm_ave = double.NaN, Range_A_plus_range_dB_ave = double.NaN;
            public double Range_B_plus_range_dBm_ave = double.NaN, Range_B_plus_range_dB_ave = double.NaN;
            public double Range_C_plus_range_dBm_ave = double.NaN, Range_C_plus_range_dB_ave = double.NaN;
            public double Range_D_plus_range_dBm_ave = double.NaN, Range_D_plus_range_dB_ave = double.NaN;
            public double Range_E_plus_range_dBm_ave = double.NaN, Range_E_plus_range_dB_ave = double.NaN;

            /// <summary>
            /// Filled by the fourth block as ave, max, min triples for the offsets -10, -5, +5 and
            /// +10 MHz.
            /// </summary>
            public double minus_10_MHz_ave = double.NaN, minus_10_MHz_max = double.NaN, minus_10_MHz_min = double.NaN;
            public double minus_5_MHz_ave = double.NaN, minus_5_MHz_max = double.NaN, minus_5_MHz_min = double.NaN;
            public double plus_5_MHz_ave = double.NaN, plus_5_MHz_max = double.NaN, plus_5_MHz_min = double.NaN;
            public double plus_10_MHz_ave = double.NaN, plus_10_MHz_max = double.NaN, plus_10_MHz_min = double.NaN;

            /// <summary>
            /// Set only by the parsing constructor. _index starts at 0 and only moves forward. The
            /// parameterless constructor leaves _fields null, so the helpers below must not run on
            /// such an instance.
            /// </summary>
            private string[] _fields;
            private int _index;

            /// <summary>
            /// No results: every value NaN, the judgement "-".
            /// </summary>
            public MeasurementResult()
            {
            }

            /// <summary>
            /// Parses an ALLMEAS? reply; a short reply throws IndexOutOfRangeException and a
            /// non-numeric value FormatException.
            /// </summary>
            public MeasurementResult(string allMeasReply)
            {
                // Fields are not trimmed here. Double.Parse with its default number style accepts
                // leading and trailing white space, and the flags and judgement are trimmed where
                // they are read.
                _fields = allMeasReply.Split(',');

                // With every block ON, the flag is field 0, the 27 values are fields 1 to 27, and
                // the next flag is field 28. If this block is OFF, the next flag is field 1.
                if (_BlockIsOn())
                {
                    _Next(out Tx_Power_dBm_ave, out Tx_Power_dBm_max, out Tx_Power_dBm_min);
                    _Next(out Carrier_Frequency_Error_Hz_ave, out Carrier_Frequency_Error_Hz_max, out Carrier_Frequency_Error_Hz_min);
                    _Next(out Carrier_Frequency_Error_ppm_ave, out Carrier_Frequency_Error_ppm_max, out Carrier_Frequency_Error_ppm_min);
                    _Next(out Carrier_Frequency_ave, out Carrier_Frequency_max, out Carrier_Frequency_min);
                    _Next(out EVM_ave, out EVM_max, out EVM_min);
                    _Next(out Peak_Code_Domain_Error_ave, out Peak_Code_Domain_Error_max, out Peak_Code_Domain_Error_min);
                    _Next(out CPICH_Power_dB_ave, out CPICH_Power_dB_max, out CPICH_Power_dB_min);
                    _Next(out CPICH_Power_dBm_ave, out CPICH_Power_dBm_max, out CPICH_Power_dBm_min);
                    _Next(out Relative_Code_Domain_Error_ave, out Relative_Code_Domain_Error_max, out Relative_Code_Domain_Error_min);
                }
                if (_BlockIsOn())
                {
                    // Average, maximum and minimum; only the average is shown.
                    Occupied_Bandwidth_Hz_ave = _Next();
                    // The maximum and minimum are skipped without parsing, so a malformed value
                    // there raises no error.
                    _index += 2;
                }
                if (_BlockIsOn())
                {
                    _Next(out Range_E_minus_range_dBm_ave, out Range_E_minus_range_dB_ave);
                    _Next(out Range_D_minus_range_dBm_ave, out Range_D_minus_range_dB_ave);
                    _Next(out Range_C_minus_range_dBm_ave, out Range_C_minus_range_dB_ave);
                    _Next(out Range_B_minus_range_dBm_ave, out Range_B_minus_range_dB_ave);
                    _Next(out Range_A_minus_range_dBm_ave, out Range_A_minus_range_dB_ave);
                    _Next(out Range_A_plus_range_dBm_ave, out Range_A_plus_range_dB_ave);
                    _Next(out Range_B_plus_range_dBm_ave, out Range_B_plus_range_dB_ave);
                    _Next(out Range_C_plus_range_dBm_ave, out Range_C_plus_range_dB_ave);
                    _Next(out Range_D_plus_range_dBm_ave, out Range_D_plus_range_dB_ave);
                    _Next(out Range_E_plus_range_dBm_ave, out Range_E_plus_range_dB_ave);
                    // The judgement is the 21st field after the flag and follows the 20 level
                    // values. It stays as text and is not parsed.
                    SEM_judgement = _fields[_index++].Trim();
                }
                // Twelve values follow the flag: four offsets, each with ave, max and min.
                if (_BlockIsOn())
                {
                    _Next(out minus_10_MHz_ave, out minus_10_MHz_max, out minus_10_MHz_min);
                    _Next(out minus_5_MHz_ave, out minus_5_MHz_max, out minus_5_MHz_min);
                    _Next(out plus_5_MHz_ave, out plus_5_MHz_max, out plus_5_MHz_min);
                    _Next(out plus_10_MHz_ave, out plus_10_MHz_max, out plus_10_MHz_min);
                }
                // Eleven values are parsed here (3 + 3 + 1 + 1 + 3). Since no block follows, the
                // cursor never has to move past the fields left at the end of the reply.
                if (_BlockIsOn())
                {
                    _Next(out Peak_EVM_ave, out Peak_EVM_max, out Peak_EVM_min);
                    _Next(out IQ_Origin_Offset_ave, out IQ_Origin_Offset_max, out IQ_Origin_Offset_min);
                    Tx_Power_UnSync_dBm_cur = _Next();
                    Scrambling_Code = _Next();
                    _Next(out Parameters_of_Peak_Code_Domain_Error_CH, out Parameters_of_Peak_Code_Domain_Error_SF, out Parameters_of_Peak_Code_Domain_Error_Slot);
                    // The last three values of the block are not shown.
                }
            }

            private bool _BlockIsOn()
            {
                // The match is exact and case-sensitive after trimming, so "on" counts as OFF. An
                // OFF flag skips reading the block's values, so a flag read as the wrong state
                // would shift every later field.
                return _fields[_index++].Trim() == "ON";
            }

            private double _Next()
            {
                // The invariant culture makes "1.5" parse the same on any system locale.
                return Double.Parse(_fields[_index++], CultureInfo.InvariantCulture);
            }

            private void _Next(out double a, out double b)
            {
                // a is read before b, which matches the order of the fields in the reply.
                a = _Next();
                b = _Next();
            }

            private void _Next(out double a, out double b, out double c)
            {
                // The three values are read in field order: ave, then max, then min in every call.
                a = _Next();
                b = _Next();
                c = _Next();
            }
        }
    }
}
