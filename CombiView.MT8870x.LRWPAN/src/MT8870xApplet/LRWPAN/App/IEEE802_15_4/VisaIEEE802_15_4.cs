/*
 * Converts between the LR-WPAN panel fields and instrument commands over the VisaMain connection,
 * using static methods and no fields of its own. Most getters first check VisaMain.IsDebugConnect
 * and return fixed sample values. Otherwise they send one query and map the short reply token to
 * display text, or parse it as a number, with a fixed fallback when the query fails. ApplySettings
 * writes the panel fields in a fixed order, builds each command through the private Cmd helpers,
 * records each write's success in the matching State flag on the panel, and stops at the first
 * failed write. The graph fetchers return point or value lists, or null when fewer than two values
 * arrive, and the result fetchers hand back raw comma-separated reply strings. Port selection
 * state is shared between ApplySettings and ApplySettings_Port through the panel's SegPort fields
 * IsLoadClicked_apply and updateCounter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    /// <summary>
    /// Static helpers that turn panel values into instrument commands and instrument replies into
    /// panel values. In debug-connect mode the getters return fixed samples without querying.
    /// </summary>
    class VisaIEEE802_15_4
    {
        /// <summary>
        /// Initialize
        /// </summary>
        /// <returns>false:error/true:success</returns>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // Application setup is attempted only after the connection succeeds. The result is
            // whichever step ran last.
            bool blnResult = true;

            blnResult = VisaMain.Connect(rsname);
            if (blnResult == true)
            {
                // The app and std strings are passed to the init routine exactly as received, with
                // no checking or conversion here.
                blnResult = VisaMain.InitApplication_Cellular(app, std);
            }
            return blnResult;
        }

        /// <summary>
        /// There is no debug-connect branch, so the write is attempted whether or not
        /// IsDebugConnect is set. The bool from VisaMain.Write is returned unchanged.
        /// </summary>
        public static bool VisaAppleteWrite(string cmd)
        {
            bool blnResult = true;

            // Sends the command as given, with no translation.
            blnResult = VisaMain.Write(cmd);
            return blnResult;
        }

        /// <summary>
        /// The numeric input and output and the output string are whatever VisaMain.GetPort fills
        /// in. ApplySettings reads the same three outputs when it sends the instrument's current
        /// output port back.
        /// </summary>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            // Passes straight through to VisaMain.GetPort.
            return VisaMain.GetPort(out input, out output,out output_str);
            
        }

        /// <summary>
        /// The debug branch, a failed query and every reply all give the same label. The only thing
        /// that changes with the connection state is whether a query is sent.
        /// </summary>
        public static string GetStandard()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "IEEE802.15.4";
            }
            // Query fills retStringValue with the reply text. The comparison that follows is exact
            // and case-sensitive.
            blnResult = VisaMain.Query("CONF:LRWP:STAN?", out retStringValue);
            if (blnResult == false)
            {
                return "IEEE802.15.4";
            }
            // Every reply maps to "IEEE802.15.4", so the reply only decides whether the query
            // succeeded.
            if (retStringValue == "WP4")
            {   // WP4
                return "IEEE802.15.4";
            }
            else
            {
                return "IEEE802.15.4";
            }
        }

        /// <summary>
        /// Returns the same label as GetModulation, which reads a different node, PHY:INFO:MOD, and
        /// also returns O-QPSK in every case.
        /// </summary>
        public static string GetPhy()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "O-QPSK";
            }
            blnResult = VisaMain.Query("CONF:LRWP:WP4:PHY?", out retStringValue);
            if (blnResult == false)
            {
                return "O-QPSK";
            }
            // Every reply maps to "O-QPSK".
            if (retStringValue == "OQPS")
            {   // O-QPSK
                return "O-QPSK";
            }
            else
            {
                return "O-QPSK";
            }
        }

        /// <summary>
        /// The band is returned as a bare number string, the same text that CmdBand accepts. A
        /// value read here can therefore be put in the panel and written back through
        /// ApplySettings_Band without conversion, for example "915" round-trips as
        /// CONF:LRWP:WP4:PHY:BAND 915.
        /// </summary>
        public static string GetBand()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "2450";
            }
            // Four band tokens are recognised: 2450, 915, 868 and 780. The reply must match one of
            // them exactly, character for character.
            blnResult = VisaMain.Query("CONF:LRWP:WP4:PHY:BAND?", out retStringValue);
            if (blnResult == false)
            {
                return "2450";
            }
            // Unknown band replies fall back to "2450", the same as a failed query.
            if (retStringValue == "2450")
            {   // 2450
                return "2450";
            }
            else if (retStringValue == "915")
            {   // 915
                return "915";
            }
            else if (retStringValue == "868")
            {   // 868
                return "868";
            }
            else if (retStringValue == "780")
            {   // 780
                return "780";
            }
            else
            {
                return "2450";
            }
        }

        public static string GetModulation()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "O-QPSK";
            }
            // A failed query, an OQPS reply and any other reply all return O-QPSK. The caller
            // therefore cannot tell a failed read from a real one by the result.
            blnResult = VisaMain.Query("CONF:LRWP:WP4:PHY:INFO:MOD?", out retStringValue);
            if (blnResult == false)
            {
                return "O-QPSK";
            }
            if (retStringValue == "OQPS")
            {   // O-QPSK
                return "O-QPSK";
            }
            else
            {
                return "O-QPSK";
            }
        }

        /// <summary>
        /// Maps the kHz reply to a label that carries its unit. For example, 2000 gives 2MHz, 1000
        /// gives 1MHz and 400 gives 400kHz.
        /// </summary>
        public static string GetChipRate()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "2MHz";
            }
            blnResult = VisaMain.Query("CONF:LRWP:WP4:PHY:INFO:CRAT?", out retStringValue);
            if (blnResult == false)
            {
                return "2MHz";
            }
            // The reply is in kHz. Unknown values fall back to "2MHz".
            if (retStringValue == "2000")
            {   // 2MHz
                return "2MHz";
            }
            else if (retStringValue == "1000")
            {   // 1MHz
                return "1MHz";
            }
            else if (retStringValue == "400")
            {   // 400kHz
                return "400kHz";
            }
            else
            {
                return "2MHz";
            }
        }

        /// <summary>
        /// The label carries its unit suffix, and the reply is matched as a bare number. For
        /// example, 250 gives 250kb/s.
        /// </summary>
        public static string GetBitRate()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "250kb/s";
            }
            blnResult = VisaMain.Query("CONF:LRWP:WP4:PHY:INFO:BRAT?", out retStringValue);
            if (blnResult == false)
            {
                return "250kb/s";
            }
            // Unknown replies map to "100kb/s", while a failed query gives "250kb/s".
            if (retStringValue == "250")
            {   // 250kb/s
                return "250kb/s";
            }
            else if (retStringValue == "100")
            {   // 100kb/s
                return "100kb/s";
            }
            else
            {
                return "100kb/s";
            }
        }

        /// <summary>
        /// Two tokens are recognised: HSIN gives half-sine and RC gives raised cosine.
        /// </summary>
        public static string GetFilter()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "half-sine";
            }
            blnResult = VisaMain.Query("CONF:LRWP:WP4:PHY:INFO:FILT?", out retStringValue);
            if (blnResult == false)
            {
                return "half-sine";
            }
            // Unknown replies fall back to "half-sine".
            if (retStringValue == "HSIN")
            {   // half-sine
                return "half-sine";
            }
            // The HSIN test above is a separate if that returns, so this else pairs only with the
            // RC test. The outcome is the same as an else-if chain.
            if (retStringValue == "RC")
            {   // raised cosine
                return "raised cosine";
            }
            else
            {
                return "half-sine";
            }
        }

        /// <summary>
        /// The result is in Hz. The debug value is 2450 multiplied by 1000000, which is 2450000000.
        /// A failed query returns a fixed 999.999999 instead of a reading.
        /// </summary>
        public static double GetCenterFrequency()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 2450 * 1000000d;
            }
            blnResult = VisaMain.Query("CONF:LRWP:FREQ?", out retStringValue);
            if (blnResult == false)
            {
                return 999.999999;
            }
            else
            {   // [Hz]
                // double.Parse uses the invariant culture and throws on a reply it cannot read. Only
                // a failed Query falls back to a fixed value.
                return double.Parse(retStringValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// BURS and CONT are the same tokens that CmdSignalFormat writes, so a value read here
        /// round-trips through the labels Burst and Continuous.
        /// </summary>
        public static string GetSignalFormat()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "Burst";
            }
            blnResult = VisaMain.Query("CONF:LRWP:SIGN:FORM?", out retStringValue);
            if (blnResult == false)
            {
                return "Burst";
            }

            // Unknown replies fall back to "Burst".
            if (retStringValue == "BURS")
            {   // Burst
                return "Burst";
            }
            else if (retStringValue == "CONT")
            {   // Continuous
                return "Continuous";
            }
            else
            {
                return "Burst";
            }
        }

        /// <summary>
        /// LEVEL, MARK1 and FREERUN are the tokens CmdTriggerSource writes, so the labels Level,
        /// Marker1 and FreeRun round-trip.
        /// </summary>
        public static string GetTriggerSource()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "Level";
            }
            blnResult = VisaMain.Query("CONF:LRWP:TRIG?", out retStringValue);
            if (blnResult == false)
            {
                return "Level";
            }
            // Replies are compared exactly, so a reply with surrounding whitespace falls to
            // "Level".
            if (retStringValue == "LEVEL")
            {   // Level
                return "Level";
            }
            // Each test is its own if with a return, and only the last one has an else. The effect
            // is the same as one else-if chain.
            if (retStringValue == "MARK1")
            {   // Marker1
                return "Marker1";
            }
            if (retStringValue == "FREERUN")
            {   // FreeRun
                return "FreeRun";
            }
            else
            {
                return "Level";
            }
        }

        /// <summary>
        /// Always reads the dBm node, while the overload that takes a unit string chooses between
        /// the dBm and watt nodes. In debug mode this version returns 0.5, but the overload returns
        /// -10 for "[dBm]".
        /// </summary>
        public static double GetInputLevel()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 0.5;
            }
            blnResult = VisaMain.Query("CONF:LRWP:POW?", out retStringValue);
            if (blnResult == false)
            {
                // A failed query returns a fixed 99.9 rather than a reading, so callers cannot
                // tell it from a real value by type.
                return 99.9;
            }
            else
            {   // [dBm]
                // The invariant culture makes a reply such as "-12.5" parse with a dot as the
                // decimal point, whatever the PC's regional settings are.
                return double.Parse(retStringValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// stUnit is compared with the literal "[dBm]", brackets included. The debug branch uses
        /// the same test, returning -10 for dBm and 0.1 for any other unit.
        /// </summary>
        public static double GetInputLevel(string stUnit)
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                if (stUnit == "[dBm]")
                    return -10;
                else
                    return 0.1;
            }
            // Any unit other than "[dBm]" is treated as mW.
            if (stUnit == "[dBm]")
            {　// [dBm]
                blnResult = VisaMain.Query("CONF:LRWP:POW?", out retStringValue);
                if (blnResult == false)
                {
                    return 99.9;
                }
                else
                {   // [dBm]
                    return double.Parse(retStringValue, CultureInfo.InvariantCulture);
                }
            }
            else
            {    // [mW]
                // Every unit other than "[dBm]" reads the watt node. Its failure value,
                // 9999.999999, is returned as it is, without the multiplication by 1000 applied to
                // real replies.
                blnResult = VisaMain.Query("CONF:LRWP:POW:WATT?", out retStringValue);
                if (blnResult == false)
                {
                    return 9999.999999;
                }
                else
                {   // [mW]
                    // The instrument reports W and the panel shows mW. For example, 0.002 becomes
                    // 2.
                    return (double.Parse(retStringValue, CultureInfo.InvariantCulture) * 1000);
                }
            }
        }

        #region GetTrigger
        /// <summary>
        /// Reads the level that ApplySettings writes with CONF:LRWP:TLEV. Debug mode returns -20,
        /// and a failed query returns 99.9.
        /// </summary>
        public static double GetTriggerLevel()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return -20;
            }
            blnResult = VisaMain.Query("CONF:LRWP:TLEV?", out retStringValue);
            if (blnResult == false)
            {
                return 99.9;
            }
            else
            {   // [dBm]
                return double.Parse(retStringValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads the delay as a double in symbols. Debug mode returns 0, and a failed query returns
        /// a fixed 9.999999.
        /// </summary>
        public static double GetTriggerDelay()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 0;
            }
            blnResult = VisaMain.Query("CONF:LRWP:TDEL?", out retStringValue);
            if (blnResult == false)
            {
                return 9.999999;
            }
            else
            {   // [symbol]
                return double.Parse(retStringValue, CultureInfo.InvariantCulture);
            }
        }
        #endregion

        /// <summary>
        /// ACT and OFFS are the tokens CmdEvmCalculationReference writes. ApplySettings writes them
        /// only when the panel reports support for the feature, but this getter queries without
        /// that check.
        /// </summary>
        public static string GetEvmCalculationReference()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "Actual";
            }
            blnResult = VisaMain.Query("CONF:LRWP:CALC:EVM:REF?", out retStringValue);
            if (blnResult == false)
            {
                return "Actual";
            }
            // Unknown replies fall back to "Actual".
            if (retStringValue == "ACT")
            {   // Actual
                return "Actual";
            }
            if (retStringValue == "OFFS")
            {   // Offset
                return "Offset";
            }
            else
            {
                return "Actual";
            }
        }

        #region ApplySettings
        /// <summary>
        /// ApplySettings
        /// </summary>
        /// <param name="p">Panel LRWPAN</param>
        /// <returns>false:error/true:success</returns>
        public static bool ApplySettings(PanelIEEE802_15_4 p, string InputItem)
        {
            // blnResult stays true unless a write fails. A panel whose model number matches
            // neither port branch sends no PORT command at all and goes straight on to the band.
            bool blnResult = true;
            string port1 = "";
            string port2 = "";

            // ポートのバリデーション チェック(A004767 : No.0219対応)
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // SelectedName gives the selected entry's display text, which is matched against
                // "Port N". For example, "Port 3" becomes PORT3 on the input side.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":   // 1
                        port1 = "PORT1";
                        break;
                    case "Port 2":   // 2
                        port1 = "PORT2";
                        break;
                    case "Port 3":   // 3
                        port1 = "PORT3";
                        break;
                    case "Port 4":   // 4
                        port1 = "PORT4";
                        break;
                    default:
                        port1 = "PORT1";
                        break;
                }
                // The output selector uses the same mapping. For example, input Port 3 and output
                // Port 1 produce the command "PORT PORT3,PORT1".
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":   // 1
                        port2 = "PORT1";
                        break;
                    case "Port 2":   // 2
                        port2 = "PORT2";
                        break;
                    case "Port 3":   // 3
                        port2 = "PORT3";
                        break;
                    case "Port 4":   // 4
                        port2 = "PORT4";
                        break;
                    default:
                        port2 = "PORT2";
                        break;
                }
                // Unrecognised selections fall back to PORT1 for input and PORT2 for output.
                blnResult = VisaMain.Write("PORT " + port1 + "," + port2);
                // Both port controls get the same state because one PORT command sets input and
                // output together.
                p.SegPort00.InputPortState = blnResult;
                p.SegPort00.OutputPortState = blnResult;
                // Stops at the first failed write. Items after it are not sent and keep their
                // previous State flags.
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // This selector offers twelve ports plus Off. Off sends the text OFF as the input
                // port, giving a command that starts "PORT OFF,".
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":   // 1
                        port1 = "PORT1";
                        break;
                    case "Port 2":   // 2
                        port1 = "PORT2";
                        break;
                    case "Port 3":   // 3
                        port1 = "PORT3";
                        break;
                    case "Port 4":   // 4
                        port1 = "PORT4";
                        break;
                    case "Port 5":   // 5
                        port1 = "PORT5";
                        break;
                    case "Port 6":   // 6
                        port1 = "PORT6";
                        break;
                    case "Port 7":   // 7
                        port1 = "PORT7";
                        break;
                    case "Port 8":   // 8
                        port1 = "PORT8";
                        break;
                    case "Port 9":   // 9
                        port1 = "PORT9";
                        break;
                    case "Port 10":  // 10
                        port1 = "PORT10";
                        break;
                    case "Port 11":  // 11
                        port1 = "PORT11";
                        break;
                    case "Port 12":  // 12
                        port1 = "PORT12";
                        break;
                    case "Off":      // Off
                        port1 = "OFF";
                        break;
                    default:
                        port1 = "PORT1";
                        break;
                }
                // The load flag is cleared and the counter raised, so the next apply takes the
                // Get_OutputPort path instead of rebuilding from the check boxes.
                if (p.SegPort.IsLoadClicked_apply == true)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    // updateCounter lives on the panel's SegPort and is shared with
                    // ApplySettings_Port. A load applied through either method therefore switches
                    // both methods to the stored-selection path on later applies.
                    p.SegPort.updateCounter++;
                    string m_setting = "";
                    // Each selected port adds a leading comma, in ascending port order. For
                    // example, ports 1 and 3 give ",PORT1,PORT3".
                    if (p.SegPort.port1) { m_setting += ",PORT1"; }
                    if (p.SegPort.port2) { m_setting += ",PORT2"; }
                    if (p.SegPort.port3) { m_setting += ",PORT3"; }
                    if (p.SegPort.port4) { m_setting += ",PORT4"; }
                    if (p.SegPort.port5) { m_setting += ",PORT5"; }
                    if (p.SegPort.port6) { m_setting += ",PORT6"; }
                    if (p.SegPort.port7) { m_setting += ",PORT7"; }
                    if (p.SegPort.port8) { m_setting += ",PORT8"; }
                    if (p.SegPort.port9) { m_setting += ",PORT9"; }
                    if (p.SegPort.port10) { m_setting += ",PORT10"; }
                    if (p.SegPort.port11) { m_setting += ",PORT11"; }
                    if (p.SegPort.port12) { m_setting += ",PORT12"; }

                    // No port selected sends OFF as the output.
                    if (m_setting == "")
                    {
                        // OFF is passed in the same leading-comma form as a port list, matching
                        // the single character that the stored-selection path removes with
                        // Substring(1).
                        m_setting = ",OFF";
                        p.SegPort.OutputPortForm.Set_OutputPort(ref m_setting);
                        // The command uses the literal OFF rather than m_setting. Whatever
                        // Set_OutputPort does to the ref string therefore has no effect on this
                        // write.
                        blnResult = VisaMain.Write("PORT " + port1 + ",OFF");
                    }
                    else
                    {
                        // Set_OutputPort gets the string with its leading comma still present, and
                        // it is passed by ref. The comma is stripped only afterwards.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref m_setting);
                        // Drops the leading comma, so ",PORT1,PORT3" becomes "PORT1,PORT3".
                        m_setting = m_setting.Substring(1);
                        // For example, input Port 2 with ports 1 and 3 checked sends "PORT
                        // PORT2,PORT1,PORT3".
                        blnResult = VisaMain.Write("PORT " + port1 + "," + m_setting);
                    }
                }
                else
                {
                    // A counter of zero means no output selection has been loaded yet, so the
                    // instrument's current output setting is read back and sent again.
                    if (p.SegPort.updateCounter == 0)
                    {
                        int m_input, m_output;
                        string m_output_str;
                        // The bool from GetPort is not checked. The branch below is chosen only
                        // from the out values.
                        VisaMain.GetPort(out m_input, out m_output, out m_output_str);

                        // An empty string reply means the output is given by the number alone. A
                        // reply value of 13 is sent as OFF, and any other value N is sent as
                        // "PORTN".
                        if (m_output_str == "")
                        {
                            if (m_output == 13)
                            {
                                blnResult = VisaMain.Write("PORT " + port1 + ",OFF");
                            }
                            else
                            {
                                // For example, a numeric output of 5 with input Port 1 sends "PORT
                                // PORT1,PORT5".
                                blnResult = VisaMain.Write("PORT " + port1 + "," + "PORT" + m_output);
                            }
                        }
                        else
                        {
                            // A non-empty string reply is sent unchanged as the output list.
                            blnResult = VisaMain.Write("PORT " + port1 + "," + m_output_str);
                        }
                    }
                    else
                    {
                        // 選択値の取得
                        string str_port;

                        // This path runs once updateCounter is above zero. The load-click branch
                        // above raises the counter together with its Set_OutputPort call.
                        p.SegPort.OutputPortForm.Get_OutputPort(out str_port);
                        
                        // Removes the first character of the stored selection, which is expected
                        // to be a leading separator. An empty string here makes Substring throw.
                        str_port = str_port.Substring(1);

                        // For example, a stored ",PORT4,PORT7" becomes "PORT4,PORT7". With input
                        // Off, the command is "PORT OFF,PORT4,PORT7".
                        blnResult = VisaMain.Write("PORT " + port1 + "," + str_port);
                    }
                }
                // Both port State flags follow the single PORT write on every path through this
                // branch, including the paths that only resend the instrument's current output.
                p.SegPort.InputPortState = blnResult;
                p.SegPort.OutputPortState = blnResult;
                if (blnResult == false)
                    goto WRITE_ERROR;
            }

            #region Band
            // InputItem names the setting the caller is applying on its own. That item is skipped
            // here so this bulk pass does not write it a second time.
            if (InputItem != "Band")
            {
                // ApplySettings_Band sets BandState itself, so no State assignment is needed here.
                blnResult = ApplySettings_Band(p);
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            #endregion

            #region Center Frequency
            // Frequency is held in MHz and sent in Hz. For example, 2405 becomes 2405000000.
            blnResult = VisaMain.Write("CONF:LRWP:FREQ " + (p.Frequency * 1000000).ToString());
            // FrequencyState is set before the failure check, so the panel can mark this field
            // even when the apply stops here. The other State flags in this method follow the same
            // order.
            p.FrequencyState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;
            #endregion

            #region Signal Format
            // Signal format and trigger source are both inside this one check. When InputItem is
            // "Signal Format", neither of them is written in this pass.
            if (InputItem != "Signal Format")
            {
                // SelectedValue2Text gives the displayed text, for example "Continuous".
                // CmdSignalFormat turns that into CONF:LRWP:SIGN:FORM CONT.
                blnResult = VisaMain.Write(CmdSignalFormat(ExSpecificAnalysisControl.SelectedValue2Text(p.SignalFormat)));
                p.SignalFormatState = blnResult;
                if (blnResult == false)
                    goto WRITE_ERROR;

                // Trigger source is written right after signal format. A failed format write
                // therefore leaves TriggerSourceState unchanged.
                blnResult = VisaMain.Write(CmdTriggerSource(ExSpecificAnalysisControl.SelectedValue2Text(p.TriggerSource)));
                p.TriggerSourceState = blnResult;
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            #endregion

            #region Input Level
            // ApplySettings_InputLevel_dBm sends the port setting again before the level, so the
            // ports are written twice in one bulk pass. The first port write has already cleared
            // IsLoadClicked_apply, so the second one takes the updateCounter path.
            if (InputItem != "InputLevel_dBm" && InputItem != "InputLevel_mW")
            {
                // Writes the dBm value even when the panel was last edited in mW.
                blnResult = ApplySettings_InputLevel_dBm(p);
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            #endregion

            #region TriggerLevel
            // There is no InputItem check here, so the trigger level is sent on every bulk apply.
            // The value is appended with its default string conversion.
            blnResult = VisaMain.Write("CONF:LRWP:TLEV " + p.TriggerLevel);
            p.TriggerLevelState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            #endregion

            #region Sync Mode
            // Sync mode is sent on every bulk apply. CmdSyncMode maps Off and SFD, the same labels
            // GetSyncMode returns.
            blnResult = VisaMain.Write(CmdSyncMode(ExSpecificAnalysisControl.SelectedValue2Text(p.SyncMode)));
            p.SyncModeState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;
            #endregion

            #region Meas Offset
            if (InputItem != "MeasOffset_symbol" && InputItem != "MeasOffset_chip")
            {
                // Offset, interval and burst interval are always sent in symbol units in the bulk
                // pass. The chip and ms variants are applied only on their own.
                blnResult = ApplySettings_MeasOffset_symbol(p);
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            #endregion

            #region Meas Interval
            if (InputItem != "MeasInterval_symbol" && InputItem != "MeasInterval_chip")
            {
                // Uses the symbol command CONF:LRWP:MEAS:INT. ApplySettings_MeasInterval_chip is
                // the counterpart that sends the :CHIP form.
                blnResult = ApplySettings_MeasInterval_symbol(p);
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            #endregion

            #region Burst Interval
            if (InputItem != "BurstInterval_symbol" && InputItem != "BurstInterval_ms")
            {
                // Uses the symbol command CONF:LRWP:BURS:INT. ApplySettings_BurstInterval_ms is
                // the counterpart that divides by 1000 and sends the :TIME form.
                blnResult = ApplySettings_BurstInterval_symbol(p);
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            #endregion

            #region Capture Time
            // Capture time and storage count have no InputItem check and are sent on every bulk
            // apply, in this order.
            blnResult = VisaMain.Write("CONF:LRWP:CAPT:TIME " + p.CaptureTime);
            p.CaptureTimeState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;
            #endregion

            #region Storage Count
            blnResult = VisaMain.Write("CONF:LRWP:STOR:COUN " + p.StorageCount);
            p.StorageCountState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;
            #endregion

            #region EVM Calc Reference
            // EVM reference is written only when the panel reports support for it. Otherwise the
            // instrument's value stays untouched.
            if (p.CheckFunctionSupport(PanelIEEE802_15_4.eSupportFuntion.SUP_FUNC_EVM_CALC_REF))
            {
                // Panels without EVM reference support skip this block, so
                // EvmCalculationReferenceState keeps whatever value it had before.
                blnResult = VisaMain.Write(CmdEvmCalculationReference(ExSpecificAnalysisControl.SelectedValue2Text(p.EvmCalculationReference)));
                p.EvmCalculationReferenceState = blnResult;
                if (blnResult == false)
                    goto WRITE_ERROR;
            }
            #endregion

        // Every write failure jumps here, so the return value is the result of the last write
        // attempted.
        WRITE_ERROR:
            return blnResult;
        }

        /// <summary>
        /// Writes only the port selection. It follows the same model rules as ApplySettings but
        /// does not stop anything else on failure.
        /// </summary>
        public static bool ApplySettings_Port(PanelIEEE802_15_4 p)
        {
            // Reads and writes the same SegPort fields as the port part of ApplySettings,
            // including IsLoadClicked_apply and updateCounter. A load click is consumed by
            // whichever of the two methods runs first.
            bool blnResult = true;
            string port1 = "";
            string port2 = "";

            // ポートのバリデーション チェック(A004767 : No.0219対応)
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":   // 1
                        port1 = "PORT1";
                        break;
                    case "Port 2":   // 2
                        port1 = "PORT2";
                        break;
                    case "Port 3":   // 3
                        port1 = "PORT3";
                        break;
                    case "Port 4":   // 4
                        port1 = "PORT4";
                        break;
                    default:
                        port1 = "PORT1";
                        break;
                }
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":   // 1
                        port2 = "PORT1";
                        break;
                    case "Port 2":   // 2
                        port2 = "PORT2";
                        break;
                    case "Port 3":   // 3
                        port2 = "PORT3";
                        break;
                    case "Port 4":   // 4
                        port2 = "PORT4";
                        break;
                    default:
                        port2 = "PORT2";
                        break;
                }
                blnResult = VisaMain.Write("PORT " + port1 + "," + port2);
                p.SegPort00.InputPortState = blnResult;
                p.SegPort00.OutputPortState = blnResult;
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":   // 1
                        port1 = "PORT1";
                        break;
                    case "Port 2":   // 2
                        port1 = "PORT2";
                        break;
                    case "Port 3":   // 3
                        port1 = "PORT3";
                        break;
                    case "Port 4":   // 4
                        port1 = "PORT4";
                        break;
                    case "Port 5":   // 5
                        port1 = "PORT5";
                        break;
                    case "Port 6":   // 6
                        port1 = "PORT6";
                        break;
                    case "Port 7":   // 7
                        port1 = "PORT7";
                        break;
                    case "Port 8":   // 8
                        port1 = "PORT8";
                        break;
                    case "Port 9":   // 9
                        port1 = "PORT9";
                        break;
                    case "Port 10":  // 10
                        port1 = "PORT10";
                        break;
                    case "Port 11":  // 11
                        port1 = "PORT11";
                        break;
                    case "Port 12":  // 12
                        port1 = "PORT12";
                        break;
                    case "Off":      // Off
                        port1 = "OFF";
                        break;
                    default:
                        port1 = "PORT1";
                        break;
                }
                // The load flag is cleared and the counter raised before the list is built, the
                // same as in ApplySettings.
                if (p.SegPort.IsLoadClicked_apply == true)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;
                    string m_setting = "";
                    if (p.SegPort.port1) { m_setting += ",PORT1"; }
                    if (p.SegPort.port2) { m_setting += ",PORT2"; }
                    if (p.SegPort.port3) { m_setting += ",PORT3"; }
                    if (p.SegPort.port4) { m_setting += ",PORT4"; }
                    if (p.SegPort.port5) { m_setting += ",PORT5"; }
                    if (p.SegPort.port6) { m_setting += ",PORT6"; }
                    if (p.SegPort.port7) { m_setting += ",PORT7"; }
                    if (p.SegPort.port8) { m_setting += ",PORT8"; }
                    if (p.SegPort.port9) { m_setting += ",PORT9"; }
                    if (p.SegPort.port10) { m_setting += ",PORT10"; }
                    if (p.SegPort.port11) { m_setting += ",PORT11"; }
                    if (p.SegPort.port12) { m_setting += ",PORT12"; }

                    if (m_setting == "")
                    {
                        m_setting = ",OFF";
                        p.SegPort.OutputPortForm.Set_OutputPort(ref m_setting);
                        blnResult = VisaMain.Write("PORT " + port1 + ",OFF");
                    }
                    else
                    {
                        // For example, ports 2 and 12 checked with input Port 1 end as "PORT
                        // PORT1,PORT2,PORT12".
                        p.SegPort.OutputPortForm.Set_OutputPort(ref m_setting);
                        m_setting = m_setting.Substring(1);
                        blnResult = VisaMain.Write("PORT " + port1 + "," + m_setting);
                    }
                }
                else
                {
                    if (p.SegPort.updateCounter == 0)
                    {
                        int m_input, m_output;
                        string m_output_str;
                        // Reading the instrument's output first lets a change of input be sent
                        // while keeping the output the instrument already has.
                        VisaMain.GetPort(out m_input, out m_output, out m_output_str);

                        if (m_output_str == "")
                        {
                            if (m_output == 13)
                            {
                                blnResult = VisaMain.Write("PORT " + port1 + ",OFF");
                            }
                            else
                            {
                                blnResult = VisaMain.Write("PORT " + port1 + "," + "PORT" + m_output);
                            }
                        }
                        else
                        {
                            blnResult = VisaMain.Write("PORT " + port1 + "," + m_output_str);
                        }
                    }
                    else
                    {
                        // 選択値の取得
                        string str_port;

                        p.SegPort.OutputPortForm.Get_OutputPort(out str_port);

                        str_port = str_port.Substring(1);

                        blnResult = VisaMain.Write("PORT " + port1 + "," + str_port);
                    }
                }
                // These flags are set on every path through this branch, so the panel shows the
                // outcome of the port write alone.
                p.SegPort.InputPortState = blnResult;
                p.SegPort.OutputPortState = blnResult;
            }

            // When the model number matches neither branch, nothing is written and true is
            // returned.
            return blnResult;
        }


        /// <summary>
        /// ApplySettings calls this unless InputItem is "Band", and it can also be called alone to
        /// write only the band. Unrecognised band text becomes 2450 inside CmdBand.
        /// </summary>
        public static bool ApplySettings_Band(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            blnResult = VisaMain.Write(CmdBand(ExSpecificAnalysisControl.SelectedValue2Text(p.Band)));
            p.BandState = blnResult;

            return blnResult;
        }
        /// <summary>
        /// Writes only the signal format. Unlike the bulk pass, it does not also send the trigger
        /// source.
        /// </summary>
        public static bool ApplySettings_SignalFormat(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            blnResult = VisaMain.Write(CmdSignalFormat(ExSpecificAnalysisControl.SelectedValue2Text(p.SignalFormat)));
            p.SignalFormatState = blnResult;

            return blnResult;
        }
        public static bool ApplySettings_InputLevel_dBm(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            // Re-sends the port setting before the level. The port result is not checked, and only
            // the level write decides the return value.
            ApplySettings_Port(p);
            // The level is appended with its default string conversion. For example, -10 sends
            // "CONF:LRWP:POW -10".
            blnResult = VisaMain.Write("CONF:LRWP:POW " + p.InputLevel_dBm);
            p.InputLevel_dBmState = blnResult;

            return blnResult;
        }
        /// <summary>
        /// Unlike the dBm variant, this method does not send the port setting first. It sets only
        /// InputLevel_mWState.
        /// </summary>
        public static bool ApplySettings_InputLevel_chip(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            // The panel holds mW and the command takes W. For example, 5 mW is sent as 0.005.
            blnResult = VisaMain.Write("CONF:LRWP:POW:WATT " + (p.InputLevel_mW / 1000));
            p.InputLevel_mWState = blnResult;

            return blnResult;
        }

        /// <summary>
        /// Sets only MeasOffset_symbolState. MeasOffset_chipState is left unchanged.
        /// </summary>
        public static bool ApplySettings_MeasOffset_symbol(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            blnResult = VisaMain.Write("CONF:LRWP:MEAS:OFFS " + p.MeasOffset_symbol);
            p.MeasOffset_symbolState = blnResult;

            return blnResult;
        }
        /// <summary>
        /// Adds :CHIP to the offset node. GetMeasOffset with any unit other than "[symbol]" reads
        /// the same node back.
        /// </summary>
        public static bool ApplySettings_MeasOffset_chip(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            blnResult = VisaMain.Write("CONF:LRWP:MEAS:OFFS:CHIP " + p.MeasOffset_chip);
            p.MeasOffset_chipState = blnResult;

            return blnResult;
        }
        /// <summary>
        /// Writes the interval in symbols. GetMeasInterval with "[symbol]" reads the same node
        /// back.
        /// </summary>
        public static bool ApplySettings_MeasInterval_symbol(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            blnResult = VisaMain.Write("CONF:LRWP:MEAS:INT " + p.MeasInterval_symbol);
            p.MeasInterval_symbolState = blnResult;

            return blnResult;
        }
        /// <summary>
        /// Writes the :CHIP form of the interval. GetMeasInterval with any other unit reads it
        /// back.
        /// </summary>
        public static bool ApplySettings_MeasInterval_chip(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            blnResult = VisaMain.Write("CONF:LRWP:MEAS:INT:CHIP " + p.MeasInterval_chip);
            p.MeasInterval_chipState = blnResult;

            return blnResult;
        }
        /// <summary>
        /// Writes the burst interval in symbols and sets only BurstInterval_symbolState.
        /// </summary>
        public static bool ApplySettings_BurstInterval_symbol(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            blnResult = VisaMain.Write("CONF:LRWP:BURS:INT " + p.BurstInterval_symbol);
            p.BurstInterval_symbolState = blnResult;

            return blnResult;
        }
        public static bool ApplySettings_BurstInterval_ms(PanelIEEE802_15_4 p)
        {
            bool blnResult = true;

            // The panel holds ms and the command takes seconds. For example, 10 ms is sent as
            // 0.01.
            blnResult = VisaMain.Write("CONF:LRWP:BURS:INT:TIME " + (p.BurstInterval_ms / 1000));
            // GetBurstInterval with a unit other than "[symbol]" reads the :TIME node and
            // multiplies by 1000, the reverse of the division above.
            p.BurstInterval_msState = blnResult;

            return blnResult;
        }

        #region SetCmdStringTo
        private static string CmdBand(string s)
        {   // Band
            string result = "CONF:LRWP:WP4:PHY:BAND ";

            // Unrecognised band text is sent as 2450. A null argument throws from Equals.
            if (s.Equals("780"))
                return result + "780";
            else if (s.Equals("868"))
                return result + "868";
            else if (s.Equals("915"))
                return result + "915";
            else if (s.Equals("2450"))
                return result + "2450";
            else
                return result + "2450";
        }
        private static string CmdSignalFormat(string s)
        {   // SignalFormat
            string result = "CONF:LRWP:SIGN:FORM ";

            // Unrecognised text is sent as BURS.
            if (s.Equals("Burst"))
                return result + "BURS";
            else if (s.Equals("Continuous"))
                return result + "CONT";
            else
                return result + "BURS";
        }
        private static string CmdTriggerSource(string s)
        {   // TriggerSource
            string result = "CONF:LRWP:TRIG ";

            // Unrecognised text is sent as LEVEL.
            if (s.Equals("Level"))
                return result + "LEVEL";
            else if (s.Equals("Marker1"))
                return result + "MARK1";
            else if (s.Equals("FreeRun"))
                return result + "FREERUN";
            else
                return result + "LEVEL";
        }
        /// <summary>
        /// Builds either the dBm or the watt command from a unit text and a level. The unit test is
        /// the same "[dBm]" literal that GetInputLevel uses.
        /// </summary>
        private static string CmdInputLevel(string sUnit, double iLevel)
        {   // InputLevel
            string result = "";

            if (sUnit.Equals("[dBm]"))
            {
                result = "CONF:LRWP:POW " + iLevel.ToString();
            }
            else
            {
                // Level is in mW for any unit other than "[dBm]", and is converted to W. For
                // example, 1 mW becomes 0.001.
                result = "CONF:LRWP:POW:WATT " + (iLevel / 1000).ToString();
            }

            return result;
        }
        private static string CmdEvmCalculationReference(string s)
        {   // EvmCalculationReference
            string result = "CONF:LRWP:CALC:EVM:REF ";

            // Unrecognised text is sent as ACT.
            if (s.Equals("Actual"))
                return result + "ACT";
            else if (s.Equals("Offset"))
                return result + "OFFS";
            else
                return result + "ACT";
        }
        #endregion
        #endregion

        #region GetAllMeasurementItems
        /// <summary>
        /// Get All Measurement Items
        /// </summary>
        /// <param name="OnOffModAna">OnOff Modulation Analysis</param>
        /// <param name="OnOffSymbolRate">OnOff SymbolRate</param>
        /// <param name="OnOffPsdMask">OnOff Psd Mask</param>
        /// <param name="OnOffConst">OnOff Constellation</param>
        /// <param name="OnOffPowVsTime">OnOff Power Vs Time</param>
        /// <param name="OnOffDetect">OnOff Detected Symbol</param>
        /// <param name="OnOffPowMon">OnOff Power Monitor</param>
        /// <returns>false:error/true:success</returns>
        public static bool GetAllMeasItems(
              ref OnOffSelector OnOffModAna
            , ref OnOffSelector OnOffSymbolRate
            , ref OnOffSelector OnOffPsdMask
            , ref OnOffSelector OnOffConst
            , ref OnOffSelector OnOffPowVsTime
            , ref OnOffSelector OnOffDetect
            , ref OnOffSelector OnOffPowMon)
        {
            bool blnResult = true;

            // Debug mode turns only modulation analysis On and the other six items Off, then
            // returns true.
            if (VisaMain.IsDebugConnect)
            {
                OnOffModAna = OnOffSelector.On;
                OnOffSymbolRate = OnOffSelector.Off;
                OnOffPsdMask = OnOffSelector.Off;
                OnOffConst = OnOffSelector.Off;
                OnOffPowVsTime = OnOffSelector.Off;
                OnOffDetect = OnOffSelector.Off;
                OnOffPowMon = OnOffSelector.Off;
                return blnResult;
            }

            string ssBffer;
            // Stops at the first failed query. That item and all later ones keep the values the
            // caller passed in.
            blnResult = VisaMain.Query("CONF:LRWP:SEL:MOD?", out ssBffer);
            if (blnResult == false)
                return blnResult;
            // Only a reply of "1" after trimming counts as On. Any other text reads as Off.
            OnOffModAna = (ssBffer.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            // Queries run in a fixed order, with symbol rate second. Each reply goes to the ref
            // for its own node, for example SRER to OnOffSymbolRate.
            blnResult = VisaMain.Query("CONF:LRWP:SEL:SRER?", out ssBffer);
            if (blnResult == false)
                return blnResult;
            OnOffSymbolRate = (ssBffer.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            blnResult = VisaMain.Query("CONF:LRWP:SEL:PSDM?", out ssBffer);
            if (blnResult == false)
                return blnResult;
            OnOffPsdMask = (ssBffer.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            blnResult = VisaMain.Query("CONF:LRWP:SEL:CONS?", out ssBffer);
            if (blnResult == false)
                return blnResult;
            OnOffConst = (ssBffer.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            blnResult = VisaMain.Query("CONF:LRWP:SEL:PVT?", out ssBffer);
            if (blnResult == false)
                return blnResult;
            OnOffPowVsTime = (ssBffer.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            blnResult = VisaMain.Query("CONF:LRWP:SEL:DATA?", out ssBffer);
            if (blnResult == false)
                return blnResult;
            OnOffDetect = (ssBffer.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            blnResult = VisaMain.Query("CONF:LRWP:SEL:PMON?", out ssBffer);
            if (blnResult == false)
                return blnResult;
            OnOffPowMon = (ssBffer.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            return blnResult;
        }
        /// <summary>
        /// Set All Measurement Items
        /// </summary>
        /// <param name="p">Panel LRWPAN</param>
        /// <param name="OnOffModAna">OnOff Modulation Analysis</param>
        /// <param name="OnOffPsdMask">OnOff Psd Mask</param>
        /// <param name="OnOffConst">OnOff Constellation</param>
        /// <param name="OnOffDetect">OnOff Detected Symbol</param>
        /// <param name="OnOffPowVsTime">OnOff Power Vs Time</param>
        /// <param name="OnOffPowMon">OnOff Power Monitor</param>
        /// <param name="OnOffSymbolRate">OnOff SymbolRate</param>
        /// <returns>false:error/true:success</returns>
        public static bool SetAllMeasItems(
              SegmentMeasurement p
            , string OnOffModAna
            , string OnOffPsdMask
            , string OnOffConst
            , string OnOffDetect
            , string OnOffPowVsTime
            , string OnOffPowMon
            , string OnOffSymbolRate)
        {
            // Writes seven selection commands in the order of the parameters: modulation, PSD
            // mask, constellation, detected data, power vs time, power monitor, symbol rate.
            // GetAllMeasItems reads symbol rate second instead.
            bool blnResult = true;

            // Modulation Analysis
            blnResult = VisaMain.Write(CmdModulationAnalysis(OnOffModAna));
            // Each item's state flag is set from its own write. A failure stops the sequence, and
            // later items are neither written nor flagged.
            p.BNumericEnableState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            // Psd Mask
            blnResult = VisaMain.Write(CmdPsdMask(OnOffPsdMask));
            p.BPsdMaskEnableState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            // Constellation
            blnResult = VisaMain.Write(CmdConstellation(OnOffConst));
            p.BConstellationEnableState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            // Detected
            blnResult = VisaMain.Write(CmdDetectedData(OnOffDetect));
            p.BDetectedDataEnableState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            // Power Vs Time
            blnResult = VisaMain.Write(CmdPowerVsTime(OnOffPowVsTime));
            p.BPowerVsTimeEnableState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            // Power Monitor
            blnResult = VisaMain.Write(CmdPowerMonitor(OnOffPowMon));
            p.BPowerMonitorEnableState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            // Symbol Rate
            blnResult = VisaMain.Write(CmdSymbolRate(OnOffSymbolRate));
            p.BSymbolRateEnableState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

        // Falling through after the last write reaches this label with true. A jump from a failed
        // write reaches it with false.
        WRITE_ERROR:
            return blnResult;
        }

        #region SetCmdStringTo
        private static string CmdModulationAnalysis(string s)
        {   // Modulation Analysis
            string result = "CONF:LRWP:SEL:MOD ";

            // Only the exact text "On" enables the item. Anything else, including "on", sends 0.
            if (s.Equals("On"))
                return result + "1";
            else
                return result + "0";
        }
        /// <summary>
        /// This helper and the ones below follow the same rule as CmdModulationAnalysis, "On" sends
        /// 1 and anything else sends 0. They differ only in the node: PSDM, CONS, DATA, PVT, PMON
        /// and SRER.
        /// </summary>
        private static string CmdPsdMask(string s)
        {   // Psd Mask
            string result = "CONF:LRWP:SEL:PSDM ";

            if (s.Equals("On"))
                return result + "1";
            else
                return result + "0";
        }
        private static string CmdConstellation(string s)
        {   // Constellation
            string result = "CONF:LRWP:SEL:CONS ";

            if (s.Equals("On"))
                return result + "1";
            else
                return result + "0";

        }
        private static string CmdDetectedData(string s)
        {   // Detected Data
            string result = "CONF:LRWP:SEL:DATA ";

            if (s.Equals("On"))
                return result + "1";
            else
                return result + "0";
        }
        private static string CmdPowerVsTime(string s)
        {   // Pwr Vs Time
            string result = "CONF:LRWP:SEL:PVT ";

            if (s.Equals("On"))
                return result + "1";
            else
                return result + "0";
        }
        private static string CmdPowerMonitor(string s)
        {   // Power monitor
            string result = "CONF:LRWP:SEL:PMON ";

            if (s.Equals("On"))
                return result + "1";
            else
                return result + "0";
        }
        private static string CmdSymbolRate(string s)
        {   // Symbol Rate
            string result = "CONF:LRWP:SEL:SRER ";

            if (s.Equals("On"))
                return result + "1";
            else
                return result + "0";
        }
        #endregion
        #endregion

        #region Measurement Settings

        /// <summary>
        /// Debug mode returns 500 and a failed query returns 100. The unit overload returns 4999
        /// for the same failed symbol query.
        /// </summary>
        public static int GetMeasInterval()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 500;
            }
            blnResult = VisaMain.Query("CONF:LRWP:MEAS:INT?", out retStringValue);
            if (blnResult == false)
            {
                return 100;
            }
            else
            {   // [symbol]
                // int.Parse throws if the instrument replies with a decimal or non-numeric text.
                return int.Parse(retStringValue);
            }
        }
        /// <summary>
        /// Debug mode returns 500 for "[symbol]" and 1000 for any other unit. A failed query
        /// returns 4999 in symbols or 9999 in chips without parsing anything.
        /// </summary>
        public static int GetMeasInterval(string stUnit)
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                if (stUnit == "[symbol]")
                    return 500;
                else
                    return 1000;
            }
            // Any unit other than "[symbol]" is treated as chips.
            if (stUnit == "[symbol]")
            {　// [symbol]
                blnResult = VisaMain.Query("CONF:LRWP:MEAS:INT?", out retStringValue);
                if (blnResult == false)
                {
                    return 4999;
                }
            }
            else
            {    // [chip]
                blnResult = VisaMain.Query("CONF:LRWP:MEAS:INT:CHIP?", out retStringValue);
                if (blnResult == false)
                {
                    return 9999;
                }
            }
            // Reached only after a successful query, so the parse is on the instrument's reply.
            return int.Parse(retStringValue);
        }
        /// <summary>
        /// Debug mode and a failed query both return 0, so a result of 0 does not show whether the
        /// instrument was read.
        /// </summary>
        public static int GetMeasOffset()
        {
            bool blnResult = true;
            string stBuffer = "";

            if (VisaMain.IsDebugConnect)
            {
                return 0;
            }
            blnResult = VisaMain.Query("CONF:LRWP:MEAS:OFFS?", out stBuffer);
            if (blnResult == false)
            {
                return 0;
            }
            else
            {   // [symbol]
                return int.Parse(stBuffer);
            }
        }
        /// <summary>
        /// Debug mode returns 0 for both units. A failed query gives 4999 in symbols or 9999 in
        /// chips, unlike the no-argument overload, which gives 0.
        /// </summary>
        public static int GetMeasOffset(string stUnit)
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                if (stUnit == "[symbol]")
                    return 0;
                else
                    return 0;
            }
            // Any unit other than "[symbol]" queries the chip offset.
            if (stUnit == "[symbol]")
            {　// [symbol]
                blnResult = VisaMain.Query("CONF:LRWP:MEAS:OFFS?", out retStringValue);
                if (blnResult == false)
                {
                    return 4999;
                }
            }
            else
            {    // [chip]
                blnResult = VisaMain.Query("CONF:LRWP:MEAS:OFFS:CHIP?", out retStringValue);
                if (blnResult == false)
                {
                    return 9999;
                }
            }
            return int.Parse(retStringValue);
        }

        /// <summary>
        /// Reads the symbol interval as a double. Debug mode returns 100000 and a failed query
        /// returns 0.
        /// </summary>
        public static double GetBurstInterval()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 100000;
            }
            blnResult = VisaMain.Query("CONF:LRWP:BURS:INT?", out retStringValue);
            if (blnResult == false)
            {
                return 0;
            }
            else
            {   // [symbol]
                return double.Parse(retStringValue, CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Debug mode returns 10000 for symbols and 0.01 for any other unit. The 0.01 is returned
        /// as it is, without the multiplication by 1000.
        /// </summary>
        public static double GetBurstInterval(string stUnit)
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                if (stUnit == "[symbol]")
                    return 10000;
                else
                    return 0.01;
            }
            // Any unit other than "[symbol]" is treated as ms.
            if (stUnit == "[symbol]")
            {　// [symbol]
                blnResult = VisaMain.Query("CONF:LRWP:BURS:INT?", out retStringValue);
                if (blnResult == false)
                {
                    return 999999.9999;
                }
                return double.Parse(retStringValue, CultureInfo.InvariantCulture);
            }
            else
            {    // [ms]
                blnResult = VisaMain.Query("CONF:LRWP:BURS:INT:TIME?", out retStringValue);
                if (blnResult == false)
                {
                    return 9999.999999;
                }
                // The instrument reports seconds and the result is in ms. For example, 0.01
                // becomes 10.
                return double.Parse(retStringValue, CultureInfo.InvariantCulture) * 1000;
            }
        }

        /// <summary>
        /// ApplySettings writes p.CaptureTime to this same node. Debug mode returns 2 and a failed
        /// query returns 1.
        /// </summary>
        public static double GetCaptureTime()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 2;
            }
            blnResult = VisaMain.Query("CONF:LRWP:CAPT:TIME?", out retStringValue);
            if (blnResult == false)
            {
                return 1;
            }
            return double.Parse(retStringValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Debug mode and a failed query both return 1. Otherwise the reply is parsed with
        /// int.Parse.
        /// </summary>
        public static int GetStorageCount()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 1;
            }
            blnResult = VisaMain.Query("CONF:LRWP:STOR:COUN?", out retStringValue);
            if (blnResult == false)
            {
                return 1;
            }
            return int.Parse(retStringValue);
        }

        /// <summary>
        /// OFF and SFD are the tokens CmdSyncMode writes, so the labels Off and SFD round-trip.
        /// </summary>
        public static string GetSyncMode()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "Off";
            }
            blnResult = VisaMain.Query("CONF:LRWP:SYNC:MODE?", out retStringValue);
            if (blnResult == false)
            {
                return "Off";
            }
            // Unknown replies fall back to "Off".
            if (retStringValue == "OFF")
            {   // Off
                return "Off";
            }
            if (retStringValue == "SFD")
            {   // SFD
                return "SFD";
            }
            else
            {
                return "Off";
            }
        }

        /// <summary>
        /// Reads the sync word in its binary text form and returns it without checking its length
        /// or characters. Debug mode returns a fixed bit string.
        /// </summary>
        public static string GetSyncWord()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "0101000010101111";
            }
            blnResult = VisaMain.Query("CONF:LRWP:SYNC:WORD:BIN?", out retStringValue);
            if (blnResult == false)
            {
                // A failed query gives an empty word. Otherwise the reply is returned unchanged.
                return "";
            }
            return retStringValue;
        }

        /// <summary>
        /// Debug mode returns 32 and a failed query returns 0. Otherwise the reply is parsed with
        /// int.Parse.
        /// </summary>
        public static int GetSyncWordOffset()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 32;
            }
            blnResult = VisaMain.Query("CONF:LRWP:SYNC:WORD:OFFS?", out retStringValue);
            if (blnResult == false)
            {
                return 0;
            }
            return int.Parse(retStringValue);
        }

        /// <summary>
        /// The tokens 15_4_780, NONE, 15_4_915 and 15_4_2450 are the ones CmdPsdMaskType writes.
        /// Each test is a separate if that returns, so the final else pairs only with the last
        /// test.
        /// </summary>
        public static string GetPsdMaskType()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return "IEEE802.15.4 2450MHz Band";
            }
            blnResult = VisaMain.Query("CONF:LRWP:PSDM:TYPE?", out retStringValue);
            if (blnResult == false)
            {
                return "IEEE802.15.4 2450MHz Band";
            }
            // Unknown replies fall back to the 2450MHz mask type.
            if (retStringValue == "15_4_780")
            {   // IEEE802.15.4 780MHz Band
                return "IEEE802.15.4 780MHz Band";
            }
            if (retStringValue == "NONE")
            {   // IEEE802.15.4 None
                return "IEEE802.15.4 None";
            }
            if (retStringValue == "15_4_915")
            {   // IEEE802.15.4 915MHz Band
                return "IEEE802.15.4 915MHz Band";
            }
            if (retStringValue == "15_4_2450")
            {   // IEEE802.15.4 2450MHz Band
                return "IEEE802.15.4 2450MHz Band";
            }
            else
            {
                return "IEEE802.15.4 2450MHz Band";
            }
        }

        /// <summary>
        /// Reads the absolute limit offset that ApplySettingsMeasurementSetting writes. Debug mode
        /// and a failed query both return 0.
        /// </summary>
        public static double GetPsdMaskLimitOffsetAbs()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 0;
            }
            blnResult = VisaMain.Query("CONF:LRWP:PSDM:LIM:OFFS:ABS?", out retStringValue);
            if (blnResult == false)
            {
                return 0;
            }
            return double.Parse(retStringValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the relative limit offset with the same fallbacks as the absolute one, 0 for both
        /// debug mode and a failed query.
        /// </summary>
        public static double GetPsdMaskLimitOffsetRel()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                return 0;
            }
            blnResult = VisaMain.Query("CONF:LRWP:PSDM:LIM:OFFS:REL?", out retStringValue);
            if (blnResult == false)
            {
                return 0;
            }
            return double.Parse(retStringValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ApplySettings
        /// </summary>
        /// <param name="p">Panel LRWPAN</param>
        /// <returns>false:error/true:success</returns>
        public static bool ApplySettingsMeasurementSetting(SegmentMeasSettings p)
        {
            // Writes mask type, absolute offset and relative offset in that order. A failed type
            // write leaves both offset State flags unchanged.
            bool blnResult = true;

            blnResult = VisaMain.Write(CmdPsdMaskType(ExSpecificAnalysisControl.SelectedValue2Text(p.PsdMaskType)));
            p.PsdMaskTypeState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            // The limit is appended with its default string conversion. For example, 3 sends
            // "CONF:LRWP:PSDM:LIM:OFFS:ABS 3".
            blnResult = VisaMain.Write("CONF:LRWP:PSDM:LIM:OFFS:ABS " + p.PsdMaskLimitAbs);
            p.PsdMaskLimitAbsState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

            blnResult = VisaMain.Write("CONF:LRWP:PSDM:LIM:OFFS:REL " + p.PsdMaskLimitRel);
            p.PsdMaskLimitRelState = blnResult;
            if (blnResult == false)
                goto WRITE_ERROR;

        WRITE_ERROR:
            return blnResult;
        }

        #region SetCmdStringTo

        private static string CmdSyncMode(string s)
        {   // Sync Mode
            string result = "CONF:LRWP:SYNC:MODE ";
            // Unrecognised text is sent as OFF.
            if (s.Equals("Off"))
                return result + "OFF";
            else if (s.Equals("SFD"))
                return result + "SFD";
            else
                return result + "OFF";
        }
        private static string CmdPsdMaskType(string s)
        {   // Psd Mask Type
            string result = "CONF:LRWP:PSDM:TYPE ";
            // Unrecognised mask text is sent as the 2450MHz type.
            if (s.Equals("IEEE802.15.4 2450MHz Band"))
                return result + "15_4_2450";
            else if (s.Equals("IEEE802.15.4 915MHz Band"))
                return result + "15_4_915";
            else if (s.Equals("IEEE802.15.4 None"))
                return result + "NONE";
            else if (s.Equals("IEEE802.15.4 780MHz Band"))
                return result + "15_4_780";
            else
                return result + "15_4_2450";
        }

        #endregion

        #endregion

        #region GetGraph
        // PSD Mask Graph
        public static List<Point> GetDataOfPsdMaskGraph()
        {
            // count only sets the length of the debug loop. Both paths pass listYData.Count to
            // RemoveNonMeasureData.
            int count = 0;

            List<Double> listYData = new List<double>();
            List<Point> listPoint = new List<Point>();

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                Double f = -10;
                count = 10;
                for (i = 0; i < count; i++)
                {
                    listYData.Add(f);
                    // i/10 is integer division and is 0 for every i below 10. The samples
                    // therefore zig-zag as -10, -10, -11, -9, -12, ...
                    if ((i % 2) == 0) f += i + (i / 10);
                    else f -= i + (i / 10);
                }
            }
            else
            {
                // listPoint is passed by ref, so the list returned is whatever
                // RemoveNonMeasureData leaves in it.
                listYData = VisaMain.QueryDoubleArray("FETC:LRWP:PSDM:GRAP?");
            }

            // Transform Y data
            if (listYData.Count > 1)
            {
                // Fewer than two values yields null instead of a point list. Callers must check
                // for null.
                VisaMain.RemoveNonMeasureData(listYData, ref listPoint, listYData.Count);    // Don't draw zero X data(Remove)
            }
            else
            {
                // Replaces the empty list with null, so callers cannot distinguish "no data" from
                // "one value" by count.
                listPoint = null;
            }

            return listPoint;
        }
        public static List<double> GetDataOfPsdMaskGraph2Freq()
        {
            // The frequency, level and limit lists are fetched separately and are paired by index.
            // For example, debug frequency -8000 goes with level -75 and limit -30.
            List<double> listYData = new List<double>();

            if (VisaMain.IsDebugConnect)
            {
                // The debug frequencies are 17 offsets from -8000 to 8000, matching the 17 debug
                // levels and 17 debug limits.
                listYData.Add(-8000);
                listYData.Add(-7000);
                listYData.Add(-6000);
                listYData.Add(-5000);
                listYData.Add(-4000);
                listYData.Add(-3500);
                listYData.Add(-2000);
                listYData.Add(-1000);
                listYData.Add(0);
                listYData.Add(1000);
                listYData.Add(2000);
                listYData.Add(3500);
                listYData.Add(4000);
                listYData.Add(5000);
                listYData.Add(6000);
                listYData.Add(7000);
                listYData.Add(8000);
            }
            else
            {
                listYData = VisaMain.QueryDoubleArray("FETC:LRWP:PSDM:GRAP2:FREQ?");
            }

            // One value or fewer is treated as no data and returned as null.
            if (listYData.Count > 1)
            {
                return listYData;
            }
            else
            {
                return null;
            }
        }
        public static List<double> GetDataOfPsdMaskGraph2Level()
        {
            // Each list is its own query, so the three lists can come from different fetches if
            // the instrument updates between the calls.
            List<double> listYData = new List<double>();

            if (VisaMain.IsDebugConnect)
            {
                listYData.Add(-75);
                listYData.Add(-65);
                listYData.Add(-70);
                listYData.Add(-60);
                listYData.Add(-65);
                listYData.Add(-55);
                listYData.Add(-60);
                listYData.Add(-20);
                listYData.Add(-10);
                listYData.Add(-20);
                listYData.Add(-60);
                listYData.Add(-55);
                listYData.Add(-65);
                listYData.Add(-60);
                listYData.Add(-70);
                listYData.Add(-65);
                listYData.Add(-75);
            }
            else
            {
                listYData = VisaMain.QueryDoubleArray("FETC:LRWP:PSDM:GRAP2?");
            }

            if (listYData.Count > 1)
            {
                return listYData;
            }
            else
            {
                return null;
            }
        }

        public static List<double> GetDataOfPsdMaskGraph2Limit()
        {
            // Debug mode puts 999.99 in the middle five of the 17 positions and -30 everywhere
            // else.
            List<double> listYData = new List<double>();

            if (VisaMain.IsDebugConnect)
            {
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(999.99);
                listYData.Add(999.99);
                listYData.Add(999.99);
                listYData.Add(999.99);
                listYData.Add(999.99);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
                listYData.Add(-30);
            }
            else
            {
                listYData = VisaMain.QueryDoubleArray("FETC:LRWP:PSDM:GRAP2:LIM?");
            }
            if (listYData.Count > 1)
            {
                return listYData;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Has no debug branch, so it always queries the instrument.
        /// </summary>
        public static int GetDataOfPsdMaskGraphPoint()
        {
            bool blnResult = true;
            int iValue = 0;
            string stBuf = "";
            
            blnResult = VisaMain.Query("FETC:LRWP:PSDM:GRAP:NUMB?", out stBuf);
            if (blnResult == false)
                return 0;
            // The reply must be an integer, or int.Parse throws.
            iValue = int.Parse(stBuf);

            return iValue;
        }
        /// <summary>
        /// Works the same as the first graph's point count: there is no debug branch, a failed
        /// query returns 0, and int.Parse reads the reply.
        /// </summary>
        public static int GetDataOfPsdMaskGraph2Point()
        {
            bool blnResult = true;
            int iValue = 0;
            string stBuf = "";

            blnResult = VisaMain.Query("FETC:LRWP:PSDM:GRAP2:NUMB?", out stBuf);
            if (blnResult == false)
                return 0;
            iValue = int.Parse(stBuf);

            return iValue;
        }

        /// Constellation Graph
        public static List<Point> GetDataOfConstellationGraph()
        {
            List<Double> listYData = new List<double>();
            List<Point> listPoint = new List<Point>();

            if (VisaMain.IsDebugConnect)
            {
                // Debug mode returns the origin plus four points at the corners (1,1), (1,-1),
                // (-1,-1) and (-1,1).
                listPoint.Add(new Point() { X = 0, Y = 0 });
                listPoint.Add(new Point() { X = 1, Y = 1 });
                listPoint.Add(new Point() { X = 1, Y = -1 });
                listPoint.Add(new Point() { X = -1, Y = -1 });
                listPoint.Add(new Point() { X = -1, Y = 1 });
                return listPoint;
            }
            // The point count is queried before the graph fetch, and its return value is discarded
            // here.
            GetDataOfConstellationGraphPoint();
            // The reply is read as interleaved X,Y values, so N points arrive as 2N doubles.
            listYData = VisaMain.QueryDoubleArray("FETC:LRWP:CONS:GRAP?");
            // A reply of zero or one value gives null rather than an empty list, so callers must
            // check for null.
            if (listYData.Count > 1)
            {
                // Steps by two because each pair of values becomes one point. For example,
                // [0.7,-0.7,0.7,0.7] gives (0.7,-0.7) and (0.7,0.7).
                for (int i = 0; i < listYData.Count; i += 2)
                {
                    listPoint.Add(new Point(listYData[i], listYData[i + 1]));
                }
            }
            else
            {
                listPoint = null;
            }
            return listPoint;
        }
        public static int GetDataOfConstellationGraphPoint()
        {
            bool blnResult = true;
            int iValue = 0;
            string stBuf = "";

            blnResult = VisaMain.Query("FETC:LRWP:CONS:GRAP:NUMB?", out stBuf);
            if (blnResult == false)
                return 0;
            iValue = int.Parse(stBuf);

            return iValue;
        }

        /// Power VS Time Graph
        public static List<Point> GetDataOfPowerVsTimeGraph()
        {
            int count = 0;

            List<Double> listYData = new List<double>();
            List<Point> listPoint = new List<Point>();

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                // The debug samples zig-zag in the same way as the PSD mask graph but start at
                // -20.
                Double f = -20;
                count = 10;
                for (i = 0; i < count; i++)
                {
                    listYData.Add(f);
                    if ((i % 2) == 0) f += i + (i / 10);
                    else f -= i + (i / 10);
                }
            }
            else
            {
                // Number of points required for acquires settings
                count = GetDataOfPowerVsTimeGraphPoint();

                // Get Y axes data
                listYData = VisaMain.QueryDoubleArray("FETC:LRWP:PVT:GRAP?");
            }

            // Transform Y data
            if (listYData.Count > 1)
            {
                // Fewer than two values yields null. This is the same rule as the PSD mask graph.
                VisaMain.RemoveNonMeasureData(listYData, ref listPoint, listYData.Count);    // Don't draw zero X data(Remove)
            }
            else
            {
                listPoint = null;
            }

            return listPoint;
        }
        /// <summary>
        /// Unlike the other point-count getters, this one has a debug branch. It returns 10, the
        /// same length as the debug power-vs-time samples.
        /// </summary>
        public static int GetDataOfPowerVsTimeGraphPoint()
        {
            bool blnResult = true;
            int iValue = 0;
            string stBuf = "";

            if (VisaMain.IsDebugConnect)
            {
                return 10;
            }

            blnResult = VisaMain.Query("FETC:LRWP:PVT:GRAP:NUMB?", out stBuf);
            if (blnResult == false)
                return 0;
            iValue = int.Parse(stBuf);

            return iValue;
        }

        /// <summary>
        /// Returns the raw comma-separated reply and leaves splitting and parsing to the caller.
        /// The debug values step by 0.1 from 0.02, each formatted with ToString.
        /// </summary>
        public static string GetDataOfModAnaResTxPowAll()
        {
            bool blnResult = true;
            string stBuf = "";

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                Double f = 0.1;
                // Builds 100 comma-separated samples with no trailing comma. The break before the
                // comma on the last value is what prevents it.
                for (i = 0; i < 100; i++)
                {
                    stBuf += (f * i + 0.02).ToString();
                    if (i >= 99) break;
                    stBuf += ",";
                }
            }
            else
            {
                // A failed query returns an empty string rather than null. The other string
                // fetchers below follow the same rule.
                blnResult = VisaMain.Query("FETC:LRWP:MOD2?", out stBuf);
                if (blnResult == false)
                    return "";
            }
            return stBuf;
        }

        /// <summary>
        /// Same shape as the Tx power fetch, using the MOD3 node. The debug values start at 0.03.
        /// </summary>
        public static string GetDataOfModAnaResFreqErrAll()
        {
            bool blnResult = true;
            string stBuf = "";

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                Double f = 0.1;
                for (i = 0; i < 100; i++)
                {
                    stBuf += (f * i + 0.03).ToString();
                    if (i >= 99) break;
                    stBuf += ",";
                }
            }
            else
            {
                blnResult = VisaMain.Query("FETC:LRWP:MOD3?", out stBuf);
                if (blnResult == false)
                    return "";
            }
            return stBuf;
        }

        /// <summary>
        /// Same shape as the Tx power fetch, using the MOD4 node. The debug values start at 0.04.
        /// </summary>
        public static string GetDataOfModAnaResEvmAll()
        {
            bool blnResult = true;
            string stBuf = "";

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                Double f = 0.1;
                for (i = 0; i < 100; i++)
                {
                    stBuf += (f * i + 0.04).ToString();
                    if (i >= 99) break;
                    stBuf += ",";
                }
            }
            else
            {
                blnResult = VisaMain.Query("FETC:LRWP:MOD4?", out stBuf);
                if (blnResult == false)
                    return "";
            }
            return stBuf;
        }

        /// <summary>
        /// Same shape as the Tx power fetch, using the PMON1 node. The debug values start at 0.08.
        /// </summary>
        public static string GetDataOfPowerMonitorSymbol()
        {
            bool blnResult = true;
            string stBuf = "";

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                Double f = 0.1;
                for (i = 0; i < 100; i++)
                {
                    stBuf += (f * i + 0.08).ToString();
                    if (i >= 99) break;
                    stBuf += ",";
                }
            }
            else
            {
                blnResult = VisaMain.Query("FETC:LRWP:PMON1?", out stBuf);
                if (blnResult == false)
                    return "";
            }
            return stBuf;
        }

        /// <summary>
        /// Same shape as the Tx power fetch, using the PMON2 node. The debug values start at 0.09.
        /// </summary>
        public static string GetDataOfPowerMonitorPer()
        {
            bool blnResult = true;
            string stBuf = "";

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                Double f = 0.1;
                for (i = 0; i < 100; i++)
                {
                    stBuf += (f * i + 0.09).ToString();
                    if (i >= 99) break;
                    stBuf += ",";
                }
            }
            else
            {
                blnResult = VisaMain.Query("FETC:LRWP:PMON2?", out stBuf);
                if (blnResult == false)
                    return "";
            }
            return stBuf;
        }

        // Data Table
        public static string GetDataOfDataTable()
        {
            bool blnResult = true;
            string stBuf = "";

            if (VisaMain.IsDebugConnect)
            {
                int i = 0;
                // Builds 8192 alternating 0/1 samples joined by commas, with no trailing comma.
                for (i = 0; i < 8192; i++)
                {
                    stBuf += (i % 2).ToString();
                    if (i >= 8191) break;
                    stBuf += ",";
                }
            }
            else
            {
                // A failed query returns an empty string. A successful one returns the reply text
                // unchanged for the caller to split.
                blnResult = VisaMain.Query("FETC:LRWP:DATA?", out stBuf);
                if (blnResult == false)
                    return "";
            }
            return stBuf;
        }

        /// Meas(PSD Mask / Power Vs Time)
        // Original
        static List<Point> _CreatePointList(List<Double> yList)
        {
            // Returns a new list and only reads yList, so the caller's list is left unchanged.
            List<Point> listPoint = new List<Point>();

            int i = 0;
            double y;

            // X is the sample index starting at 0, so [a,b,c] becomes (0,a),(1,b),(2,c).
            foreach (Double t in yList)
            {
                y = (double)t;
                listPoint.Add(new Point((double)(i++), y));
            }
            return listPoint;
        }
        #endregion

        #region GetAllMeasurementResult
        /// <summary>
        /// Get All Measurement Result
        /// </summary>
        /// <param name="p">Panel LRWPAN</param>
        public static MeasurementResult GetAllMeasurementResult(PanelIEEE802_15_4 p)
        {
            // Three fetches run in order: numerics from MOD1, PSD mask from PSDM, and detected
            // data from DSIG. A failure returns at once, so the later queries are not sent.
            string strResultValue;

            // Numerics
            bool blnResult = VisaMain.Query("FETC:LRWP:MOD1?", out strResultValue);
            // The Query still runs in debug mode. A failure there returns an empty result before
            // any sample data is used.
            if (blnResult == false)
                return new MeasurementResult();

            // dummy
            if (VisaMain.IsDebugConnect)
            {
                // In debug mode this sample string replaces whatever the Query returned.
                strResultValue = "1.11,2.22,3.33333333,4.44444444,5.55,6.66,7.1234567890123456,999999,0.99,1.10,2.11,3.12,4.13,5.14,1.55,1.66,2.17,3.18,0.19,1.20,2.21,3.22";
            }

            // PSD-Mask
            string strResultValue2;
            blnResult = VisaMain.Query("FETC:LRWP:PSDM?", out strResultValue2);
            if (blnResult == false)
                return new MeasurementResult();

            // dummy
            if (VisaMain.IsDebugConnect)
            {
                DateTime now = DateTime.Now;
                // Switches between the two sample verdicts on even and odd seconds, so the display
                // visibly changes between fetches.
                if (now.ToString("ss").ToInt() % 2 == 0)
                    strResultValue2 = "PASS,2.12,FAIL,2.444,2.25,2.66";
                else
                    strResultValue2 = "FAIL,2.22,PASS,2.404,2.55,2.26";
            }

            // Detected Data
            string strResultValue3;
            blnResult = VisaMain.Query("FETC:LRWP:DSIG?", out strResultValue3);
            if (blnResult == false)
                return new MeasurementResult();

            // dummy
            if (VisaMain.IsDebugConnect)
            {
                // DateTime.Now is read again instead of reusing now, so near a second boundary the
                // PSD and detected-data samples can come from opposite parities.
                if (DateTime.Now.ToString("ss").ToInt() % 2 == 0)
                    strResultValue3 = "12345,99999";
                else
                    strResultValue3 = "99999,67890";
            }

            // Built only when all three queries succeeded. Any failure returns a
            // default-constructed result instead.
            return new MeasurementResult(p, strResultValue, strResultValue2, strResultValue3);
        }
        #endregion

        #region GetVersion
        /// <summary>
        /// Returns the SYSVER? reply unchanged, or an empty string on failure. Debug mode returns a
        /// fixed string without querying.
        /// </summary>
        public static string GetFirmwareVersion()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                retStringValue = "02.08.02a";
            }
            else
            {
                blnResult = VisaMain.Query("SYSVER?", out retStringValue);
                if (blnResult == false)
                {
                    return "";
                }
            }
            return retStringValue;
        }

        public static string GetLRWPANVersion()
        {
            bool blnResult = true;
            string retStringValue = "";

            if (VisaMain.IsDebugConnect)
            {
                retStringValue = "99.99.99.99";
            }
            else
            {
                // Version and error code are asked in one round trip, so the reply is
                // "version;code". The version is kept only when the reply splits into exactly two
                // parts and the code is "0". For example, "1.2.3;0" gives "1.2.3", and any other
                // shape or code gives "".
                blnResult = VisaMain.Query("STAT:LRWP:VERS?" + ";" + "SYSERRCODE?", out retStringValue);
                if (blnResult == true)
                {
                    // Split uses ';' with no trimming, so the code part must be exactly "0" for
                    // the version to be kept.
                    var dividedString = retStringValue.Split(';');
                    if (dividedString.Length == 2 && dividedString[1] == "0")
                    {
                        // no error
                        retStringValue = dividedString[0];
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
            return retStringValue;
        }

        #endregion

        public static bool ClearSystemErrorAll()
        {
            bool blnResult = true;
            string strMbuf;

            // In debug mode nothing is sent and the result is true.
            if (!VisaMain.IsDebugConnect)
            {
                // The reply is discarded. The query is sent only for its side effect on the
                // instrument's error queue.
                blnResult = VisaMain.Query("SYSERRALL?", out strMbuf);
                if (blnResult == false)
                {
                    return false;
                }
            }
            return blnResult;
        }

        /// <summary>
        /// ApplySettings compares p.MODEL_NUMBER, not this result, when it chooses a port branch.
        /// </summary>
        public static string GetModelNumber()
        {
           return VisaMain.GetModelNumber();
        }
    }
}
