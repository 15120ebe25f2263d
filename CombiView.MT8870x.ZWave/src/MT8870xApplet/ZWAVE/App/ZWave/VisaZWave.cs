/*
 * Bridges the Z-Wave applet to the instrument through the shared VisaMain session.
 * InitialApplication connects and initialises the application. ApplySettings and its single-item
 * variants push panel values as CONF:ZWAV commands and record each write's success in the panel's
 * State properties. The getters query settings, graph arrays and result strings back, and map
 * instrument tokens to UI texts, while the private Cmd helpers map UI texts back to tokens, each
 * falling back to a default. A failed query yields a fixed default. When VisaMain.IsDebugConnect
 * is set, most getters replace the reply with canned or generated data. All methods are static and
 * the class holds no fields.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave
{
    // Inside the namespace block, so it is found before the applet's own ZWAVE.Common namespace.
    using Common = Rendalor.SELNOVAN.CombiView.MT8870x.Common;

    /// <summary>
    /// VisaZWave class.
    /// </summary>
    internal class VisaZWave
    {
        /// <summary>
        /// Connects to the resource named by rsname, then initialises the application with app and
        /// std. The second step runs only when the connection succeeded, so false means either step
        /// failed, without saying which.
        /// </summary>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Connect(rsname);
            if (result == true)
            {
                result = Common.Visa.VisaMain.InitApplication_Cellular(app, std);
            }

            return result;
        }

        /// <summary>
        /// Sends cmd unchanged through VisaMain.Write and returns its success flag. No prefix or
        /// formatting is added, so the caller supplies a complete command.
        /// </summary>
        public static bool VisaAppleteWrite(string cmd)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(cmd);

            return result;
        }

        /// <summary>
        /// Passes straight through to VisaMain.GetPort. ApplySettings uses the same call to read
        /// back the current output routing before re-sending it.
        /// </summary>
        public static bool GetPort(out int input,out int output, out string output_str)
        {
            return Common.Visa.VisaMain.GetPort(out input,out output,out output_str);
        }

        /// <summary>
        /// Every path returns the same text "Z-Wave": a failed query, debug mode, a ZWAVE reply and
        /// any other reply. The reply therefore never changes the result.
        /// </summary>
        public static string GetStandard()
        {
            bool result = true;
            string buf = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:STAN?", out buf);
            if (result == false)
            {
                return "Z-Wave";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "Z-Wave";
            }
            if (buf == "ZWAVE")
            {
                return "Z-Wave";
            }
            
            return "Z-Wave";
        }

        /// <summary>
        /// Maps the bit-rate reply "9.6", "40" or "100" to the matching kbit/s text. A failed
        /// query, debug mode or any other reply gives "9.6kbit/s". The comparison is exact, so a
        /// reply such as "9.60" falls to the default.
        /// </summary>
        public static string GetBitRate()
        {
            bool result = true;
            string buf = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:PHY:INFO:BIT:RATE?", out buf);
            if (result == false)
            {
                return "9.6kbit/s";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "9.6kbit/s";
            }
            if (buf == "9.6")
            {
                return "9.6kbit/s";
            }
            else if (buf == "40")
            {
                return "40kbit/s";
            }
            else if (buf == "100")
            {
                return "100kbit/s";
            }
            return "9.6kbit/s";
        }

        /// <summary>
        /// Same pattern for the symbol rate: "19.2", "40" and "100" map to kBaud/s texts.
        /// Everything else, including failure and debug mode, gives "19.2kBaud/s".
        /// </summary>
        public static string GetSymbolRate()
        {
            bool result = true;
            string buf = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:PHY:INFO:SYMB:RATE?", out buf);
            if (result == false)
            {
                return "19.2kBaud/s";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "19.2kBaud/s";
            }
            if (buf == "19.2")
            {
                return "19.2kBaud/s";
            }
            else if (buf == "40")
            {
                return "40kBaud/s";
            }
            else if (buf == "100")
            {
                return "100kBaud/s";
            }
            return "19.2kBaud/s";
        }

        /// <summary>
        /// Returns the frequency as the instrument reports it, not divided by 1e6. ApplySettings,
        /// by contrast, multiplies p.Frequency by 1e6 before writing it.
        /// </summary>
        public static double GetCenterFrequency()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:FREQ?", out strBuffer);
            // The query result is checked before the debug flag. A failed query returns 999.999999
            // even in debug mode, and only a successful query in debug mode gives the canned
            // 900000000.
            if (result == false)
            {
                return 999.999999;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 900000000.000000;
            }

            // double.Parse uses the invariant culture and throws on an empty or malformed reply;
            // only a failed query is caught by the branch above.
            return double.Parse(strBuffer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Maps BURS to "Burst" and CONT to "Continuous". Failure, debug mode and any other reply
        /// give "Burst". CmdSignalFormat performs the reverse mapping.
        /// </summary>
        public static string GetSignalFormat()
        {
            bool result = true;
            string buf = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:SIGN:FORM?", out buf);
            if (result == false)
            {
                return "Burst";
            }
            
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "Burst";
            }
            if (buf == "BURS")
            {
                return "Burst";
            }
            else if (buf == "CONT")
            {
                return "Continuous";
            }
            return "Burst";
        }

        /// <summary>
        /// Maps LEVEL, MARK1 and FREERUN to "Level", "Marker1" and "FreeRun", the same texts
        /// CmdTriggerSource accepts, so a value read here can be written back unchanged. Anything
        /// else gives "Level".
        /// </summary>
        public static string GetTriggerSource()
        {
            bool result = true;
            string buf = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:TRIG?", out buf);
            if (result == false)
            {
                return "Level";
            }
            
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "Level";
            }
            if (buf == "LEVEL")
            {
                return "Level";
            }
            else if (buf == "MARK1")
            {
                return "Marker1";
            }
            else if (buf == "FREERUN")
            {
                return "FreeRun";
            }
            return "Level";
        }

        /// <summary>
        /// Reads the input level without a unit check. A failed query gives 99.9 and debug mode
        /// gives 0.5. Otherwise the reply is parsed with the invariant culture, which throws on a
        /// reply that is not a number.
        /// </summary>
        public static double GetInputLevel()
        {
            bool result = true;
            string buf = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:POW?", out buf);
            if (result == false)
            {
                return 99.9;
            }
            
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return (0.5);
            }

            return double.Parse(buf, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only the unit "[dBm]" triggers a query. For any other unit buf keeps its initial "0", so
        /// the method returns 0 without contacting the instrument; GetInputLevel("[mW]") returns 0.
        /// Debug mode here gives -10.0, unlike the 0.5 of the overload without a unit.
        /// </summary>
        public static double GetInputLevel(string stUnit)
        {
            bool result = true;

            string buf = "0";

            if (stUnit == "[dBm]")
            {
                result = Common.Visa.VisaMain.Query("CONF:ZWAV:POW?", out buf);
                if (result == false)
                {
                    return 99.9;
                }

                if (Common.Visa.VisaMain.IsDebugConnect == true)
                {
                    return (-10.0);
                }
            }
            return double.Parse(buf, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Failure gives 99.9 and debug mode -20. Otherwise the reply is parsed with the invariant
        /// culture and throws if it is not a number.
        /// </summary>
        public static double GetTriggerLevel()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:TLEV?", out strBuffer);
            if (result == false)
            {
                return 99.9;
            }
            
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return (-20);
            }
            return double.Parse(strBuffer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the panel configuration in a fixed order: port routing (by model), frequency,
        /// signal format and trigger source, input level, trigger level, sync mode, data rate,
        /// preamble length mode and length, measurement offset and interval, capture time and
        /// storage count. Each write stores its success in the matching State property of p. The
        /// method returns false at the first failure, leaving later settings unwritten and their
        /// State flags unchanged. InputItem names, by exact text, an item to skip.
        /// </summary>
        public static bool ApplySettings(PanelZWave p, String InputItem)
        {
            bool result = true;
            string Port = "";
            string outputPort = "";

            // For MU887000A and MU887001A the selectors map "Port 1" to "Port 4" onto PORT1 to
            // PORT4. An unrecognised input selection falls back to PORT1 and an unrecognised
            // output selection to PORT2.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                switch (Common.UI.ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":
                        Port = "PORT1";
                        break;
                    case "Port 2":
                        Port = "PORT2";
                        break;
                    case "Port 3":
                        Port = "PORT3";
                        break;
                    case "Port 4":
                        Port = "PORT4";
                        break;
                    default:
                        Port = "PORT1";
                        break;
                }

                switch (Common.UI.ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        outputPort = "PORT1";
                        break;
                    case "Port 2":
                        outputPort = "PORT2";
                        break;
                    case "Port 3":
                        outputPort = "PORT3";
                        break;
                    case "Port 4":
                        outputPort = "PORT4";
                        break;
                    default:
                        outputPort = "PORT2";
                        break;
                }
                // One command carries both ports: Port 2 in and Port 3 out sends "PORT
                // PORT2,PORT3". Both State flags therefore receive the same result.
                result = Common.Visa.VisaMain.Write("PORT " + Port + "," + outputPort);
                p.SegPort00.InputPortState = result;
                p.SegPort00.OutputPortState = result;
                if (result == false)
                {
                    return false;
                }
            }
            // For MU887002A the input selector covers Port 1 to Port 12 plus Off, and the output
            // can be a list of ports chosen by one of three branches below. A model matching
            // neither check gets no PORT command at all.
            if (p.MODEL_NUMBER == "MU887002A")
            {
                switch (Common.UI.ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":
                        Port = "PORT1";
                        break;
                    case "Port 2":
                        Port = "PORT2";
                        break;
                    case "Port 3":
                        Port = "PORT3";
                        break;
                    case "Port 4":
                        Port = "PORT4";
                        break;
                    case "Port 5":
                        Port = "PORT5";
                        break;
                    case "Port 6":
                        Port = "PORT6";
                        break;
                    case "Port 7":
                        Port = "PORT7";
                        break;
                    case "Port 8":
                        Port = "PORT8";
                        break;
                    case "Port 9":
                        Port = "PORT9";
                        break;
                    case "Port 10":
                        Port = "PORT10";
                        break;
                    case "Port 11":
                        Port = "PORT11";
                        break;
                    case "Port 12":
                        Port = "PORT12";
                        break;
                    case "Off":
                        Port = "OFF";
                        break;
                    default:
                        Port = "PORT1";
                        break;
                }
                string command = "";
                int currentInputPortInt;
                int currentOutputPortInt;
                string currentOutputPortStr;
                string portstring;

                // After a load, the output list is rebuilt from the twelve port flags. The flag is
                // cleared and updateCounter raised, so later calls skip both this branch and the
                // read-back branch and reuse the list stored in OutputPortForm.
                if (p.SegPort.IsLoadClicked_apply == true)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;

                    command = "";
                    // Each selected port appends ",PORTn", so the list always starts with a comma.
                    // With port2 and port5 set, command becomes ",PORT2,PORT5".
                    if (p.SegPort.port1 == true) { command += ",PORT1"; }
                    if (p.SegPort.port2 == true) { command += ",PORT2"; }
                    if (p.SegPort.port3 == true) { command += ",PORT3"; }
                    if (p.SegPort.port4 == true) { command += ",PORT4"; }
                    if (p.SegPort.port5 == true) { command += ",PORT5"; }
                    if (p.SegPort.port6 == true) { command += ",PORT6"; }
                    if (p.SegPort.port7 == true) { command += ",PORT7"; }
                    if (p.SegPort.port8 == true) { command += ",PORT8"; }
                    if (p.SegPort.port9 == true) { command += ",PORT9"; }
                    if (p.SegPort.port10 == true) { command += ",PORT10"; }
                    if (p.SegPort.port11 == true) { command += ",PORT11"; }
                    if (p.SegPort.port12 == true) { command += ",PORT12"; }
                    // With no flag set, ",OFF" is stored so the saved list keeps the same
                    // leading-comma form, and the instrument receives output OFF.
                    if (command == "")
                    {
                        command = ",OFF";
                        p.SegPort.OutputPortForm.Set_OutputPort(ref command);
                        result = Common.Visa.VisaMain.Write("PORT " + Port + "," + "OFF");
                    }
                    else
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref command);
                        // The list is stored with its leading comma and sent without it. With
                        // input PORT1 and ",PORT2,PORT5" stored, the instrument receives "PORT
                        // PORT1,PORT2,PORT5".
                        command = command.Substring(1);
                        result = Common.Visa.VisaMain.Write("PORT " + Port + "," + command);
                    }
                }
                else if (p.SegPort.updateCounter == 0)
                {
                    // Load default settings from Equipment
                    Common.Visa.VisaMain.GetPort(out currentInputPortInt, out currentOutputPortInt, out currentOutputPortStr);
                    // no intermediate string
                    if (currentOutputPortStr == "")
                    {
                        // Reached while updateCounter is still 0: the current routing just read
                        // from the instrument is re-sent with the newly chosen input. With an
                        // empty output string the numeric port is used. A value of 13 is sent as
                        // OFF and any other n as PORTn, so 3 with input Port 1 sends "PORT
                        // PORT1,PORT3".
                        if (currentOutputPortInt == 13)
                        {
                            result = Common.Visa.VisaMain.Write("PORT " + Port + "," + "OFF");
                        }
                        else
                        {
                            result = Common.Visa.VisaMain.Write("PORT " + Port + "," + "PORT" + currentOutputPortInt);
                        }
                    }
                    else
                    {
                        // A non-empty output string reported by GetPort is sent as is after the
                        // input port.
                        result = Common.Visa.VisaMain.Write("PORT " + Port + "," + currentOutputPortStr);
                    }
                }
                else
                {
                    // In later calls the list saved by a previous load is reused. It carries the
                    // leading comma added when stored, which Substring(1) removes, so the stored
                    // string must hold at least one character.
                    p.SegPort.OutputPortForm.Get_OutputPort(out portstring);
                    portstring = portstring.Substring(1);
                    result = Common.Visa.VisaMain.Write("PORT " + Port + "," + portstring);
                }

                // Both State flags follow the single PORT write, and a failure stops the method
                // before the frequency is sent.
                p.SegPort.InputPortState = result;
                p.SegPort.OutputPortState = result;
                if (result == false)
                {
                    return false;
                }
            }

            // p.Frequency is scaled by 1e6 before sending, so 908.42 is written as 908420000.
            result = Common.Visa.VisaMain.Write("CONF:ZWAV:FREQ " + (p.Frequency * 1e6).ToString());
            p.FrequencyState = result;
            if (result == false)
            {
                return false;
            }

            // When InputItem is "Signal Format", both the signal-format and the trigger-source
            // writes are skipped, not only the signal format.
            if (InputItem != "Signal Format")
            {
                result = Common.Visa.VisaMain.Write(CmdSignalFormat(Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.SignalFormat)));
                p.SignalFormatState = result;
                if (result == false)
                {
                    return false;
                }

                result = Common.Visa.VisaMain.Write(CmdTriggerSource(Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.TriggerSource)));
                p.TriggerSourceState = result;
                if (result == false)
                {
                    return false;
                }
            }

            // The input-level step goes through ApplySettings_InputLevel_dBm, which sets
            // InputLevel_dBmState itself.
            if (InputItem != "InputLevel_dBm")
            {
                result = ApplySettings_InputLevel_dBm(p);
                if (result == false)
                {
                    return false;
                }
            }
            result = Common.Visa.VisaMain.Write("CONF:ZWAV:TLEV " + p.TriggerLevel.ToString());
            p.TriggerLevelState = result;
            if (result == false)
            {
                return false;
            }

            // CmdSyncMode sends SFD only for the text "SFD" and OFF for everything else.
            result = Common.Visa.VisaMain.Write(CmdSyncMode(Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.SyncMode)));
            p.SyncModeState = result;
            if (result == false)
            {
                return false;
            }

            // Six items can be skipped through InputItem: "Signal Format", "InputLevel_dBm", "Data
            // Rate", "Preamble Length Mode", "MeasOffset_bit" and "MeasInterval_bit". Every other
            // setting is written on each call.
            if (InputItem != "Data Rate")
            {
                result = ApplySettings_DataRate(p);
                if (result == false)
                {
                    return false;
                }
            }
            if (InputItem != "Preamble Length Mode")
            {
                result = ApplySettings_PreambleLengthMode(p);
                if (result == false)
                {
                    return false;
                }
            }
            // The preamble length is written after its mode and is sent whichever mode was
            // selected.
            result = Common.Visa.VisaMain.Write("CONF:ZWAV:PHY:PRE:LENG " + p.PreambleLength.ToString());
            p.PreambleLengthState = result;
            if (result == false)
            {
                return false;
            }

            if (InputItem != "MeasOffset_bit")
            {
                result = ApplySettings_MeasOffset_bit(p);
                if (result == false)
                {
                    return false;
                }
            }
            if (InputItem != "MeasInterval_bit")
            {
                result = ApplySettings_MeasInterval_bit(p);
                if (result == false)
                {
                    return false;
                }
            }

            // Capture time and storage count come last. Reaching the final return means every
            // write above succeeded, so result is true there.
            result = Common.Visa.VisaMain.Write("CONF:ZWAV:CAPT:TIME " + p.CaptureTime.ToString());
            p.CaptureTimeState = result;
            if (result == false)
            {
                return false;
            }

            result = Common.Visa.VisaMain.Write("CONF:ZWAV:STOR:COUN " + p.StorageCount.ToString());
            p.StorageCountState = result;
            if (result == false)
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// Writes only the signal format and records SignalFormatState. Unlike the full apply path,
        /// the trigger source is not touched.
        /// </summary>
        public static bool ApplySettings_SignalFormat(PanelZWave p)
        {
            bool result = true;
            
            result = Common.Visa.VisaMain.Write(CmdSignalFormat(Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.SignalFormat)));
            p.SignalFormatState = result;

            return result;
        }
       
        /// <summary>
        /// Writes p.InputLevel_dBm with its default ToString formatting and stores the outcome in
        /// InputLevel_dBmState. ApplySettings calls this same method for its input-level step.
        /// </summary>
        public static bool ApplySettings_InputLevel_dBm( PanelZWave p)
        {
            bool result = true;
            
            result = Common.Visa.VisaMain.Write("CONF:ZWAV:POW " + p.InputLevel_dBm.ToString());
            p.InputLevel_dBmState = result;

            return result;
        }

        /// <summary>
        /// The selected item's text goes through CmdDataRate: R1, R2 or R3 pass through, and
        /// anything else becomes R1. The outcome lands in DataRateState.
        /// </summary>
        public static bool ApplySettings_DataRate(PanelZWave p)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(CmdDataRate(Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.DataRate)));
            p.DataRateState = result;

            return result;
        }

        /// <summary>
        /// "Minimum" becomes MIN and "Manual" becomes MAN through CmdPreambleLengthMode, with MIN
        /// for any other text. The outcome lands in PreambleLengthModeState.
        /// </summary>
        public static bool ApplySettings_PreambleLengthMode(PanelZWave p)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(CmdPreambleLengthMode(Common.UI.ExSpecificAnalysisControl.SelectedValue2Text(p.PreambleLengthMode)));
            p.PreambleLengthModeState = result;

            return result;
        }

        /// <summary>
        /// Sends the panel's bit offset formatted by ToString and records the outcome in
        /// MeasOffset_bitState.
        /// </summary>
        public static bool ApplySettings_MeasOffset_bit(PanelZWave p)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write("CONF:ZWAV:MEAS:OFFS:BIT " + p.MeasOffset_bit.ToString());
            p.MeasOffset_bitState = result;

            return result;
        }

        /// <summary>
        /// Sends the panel's bit interval formatted by ToString and records the outcome in
        /// MeasInterval_bitState.
        /// </summary>
        public static bool ApplySettings_MeasInterval_bit(PanelZWave p)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write("CONF:ZWAV:MEAS:INT:BIT " + p.MeasInterval_bit.ToString());
            p.MeasInterval_bitState = result;

            return result;
        }

        /// <summary>
        /// "Continuous" gives CONT, and every other text, including unknown ones, gives BURS. s
        /// must not be null, since Equals is called on it.
        /// </summary>
        private static string CmdSignalFormat(string s)
        {
            string cmd = "CONF:ZWAV:SIGN:FORM ";
            if (s.Equals("Burst"))
            {
                return cmd + "BURS";
            }
            else if (s.Equals("Continuous"))
            {
                return cmd + "CONT";
            }
            return cmd + "BURS"; ;
        }

        /// <summary>
        /// "Marker1" maps to MARK1 and "FreeRun" to FREERUN. Any other text, including "Level",
        /// gives LEVEL.
        /// </summary>
        private static string CmdTriggerSource(string s)
        {
            string cmd = "CONF:ZWAV:TRIG ";
            if (s.Equals("Level"))
            {
                return cmd + "LEVEL";
            }
            else if (s.Equals("Marker1"))
            {
                return cmd + "MARK1";
            }
            else if (s.Equals("FreeRun"))
            {
                return cmd + "FREERUN";
            }
            return cmd + "LEVEL";
        }

        /// <summary>
        /// Builds a power command only for the unit "[dBm]", appending iLevel with default
        /// formatting. Any other unit yields an empty string.
        /// </summary>
        private static string CmdInputLevel(string sUnit, double iLevel)
        {
            string cmd = "";
            if (sUnit.Equals("[dBm]"))
            {
                cmd = "CONF:ZWAV:POW " + iLevel;
            }
            return cmd;
        }

        /// <summary>
        /// A trimmed reply of exactly "1" casts 1 to OnOffSelector, and anything else casts 0. A
        /// failed query returns On here, while the four sibling getters return Off. In debug mode
        /// the parsed value is discarded and On is returned.
        /// </summary>
        public static OnOffSelector GetModulationAnalysis()
        {
            OnOffSelector cs = OnOffSelector.On;
            bool result;
            string str;

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:SEL:MOD?", out str);
            if (result == false)
            {
                return cs;
            }

            cs = (OnOffSelector)(str.Trim() == "1" ? 1 : 0); ;
           
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                cs = OnOffSelector.On;
                return cs;
            }

            return cs;
        }

        /// <summary>
        /// Same pattern as GetModulationAnalysis for power versus time, with Off as both the
        /// failure and the debug result.
        /// </summary>
        public static OnOffSelector GetPowerVsTime()
        {
            OnOffSelector cs = OnOffSelector.Off;
            bool result;
            string str;

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:SEL:PVT?", out str);
            if (result == false)
            {
                return cs;
            }

            cs = (OnOffSelector)(str.Trim() == "1" ? 1 : 0);

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                cs = OnOffSelector.Off;
                return cs;
            }

            return cs;
        }

        /// <summary>
        /// Same pattern for frequency versus time: "1" casts to 1, anything else to 0, and Off for
        /// failure and debug mode.
        /// </summary>
        public static OnOffSelector GetFreqVsTime()
        {
            OnOffSelector cs = OnOffSelector.Off;
            bool result;
            string str;

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:SEL:FVT?", out str);
            if (result == false)
            {
                return cs;
            }

            cs = (OnOffSelector)(str.Trim() == "1" ? 1 : 0);

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                cs = OnOffSelector.Off;
                return cs;
            }

            return cs;
        }

        /// <summary>
        /// Same pattern for the data table, with Off for failure and debug mode.
        /// </summary>
        public static OnOffSelector GetDataTable()
        {
            OnOffSelector cs = OnOffSelector.Off;
            bool result;
            string str;

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:SEL:DATA?", out str);
            if (result == false)
            {
                return cs;
            }

            cs = (OnOffSelector)(str.Trim() == "1" ? 1 : 0);

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                cs = OnOffSelector.Off;
                return cs;
            }

            return cs;
        }

        /// <summary>
        /// Same pattern for the power monitor, with Off for failure and debug mode.
        /// </summary>
        public static OnOffSelector GetPowerMonitor()
        {
            OnOffSelector cs = OnOffSelector.Off;
            bool result;
            string str;

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:SEL:PMON?", out str);
            if (result == false)
            {
                return cs;
            }

            cs = (OnOffSelector)(str.Trim() == "1" ? 1 : 0);

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                cs = OnOffSelector.Off;
                return cs;
            }

            return cs;
        }

        /// <summary>
        /// OnOff must be exactly "On" to enable; any other text sends 0. The write outcome is
        /// stored in ModAnaEnableState of the SegmentMeasurement.
        /// </summary>
        public static bool ApplySettings_ModulationAnalysis(SegmentMeasurement p, string OnOff)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(CmdModulationAnalysis(OnOff));
            p.ModAnaEnableState = result;

            return result;
        }

        /// <summary>
        /// Same as the modulation-analysis setter, storing the outcome in PowerVsTimeEnableState.
        /// </summary>
        public static bool ApplySettings_PowerVsTime(SegmentMeasurement p, string OnOff)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(CmdPowerVsTime(OnOff));
            p.PowerVsTimeEnableState = result;

            return result;
        }

        /// <summary>
        /// Same as the modulation-analysis setter, storing the outcome in FreqVsTimeEnableState.
        /// </summary>
        public static bool ApplySettings_FreqVsTime(SegmentMeasurement p, string OnOff)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(CmdFreqVsTime(OnOff));
            p.FreqVsTimeEnableState = result;

            return result;
        }

        /// <summary>
        /// Same as the modulation-analysis setter, storing the outcome in DataTableEnableState.
        /// </summary>
        public static bool ApplySettings_DataTable(SegmentMeasurement p, string OnOff)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(CmdDataTable(OnOff));
            p.DataTableEnableState = result;

            return result;
        }

        /// <summary>
        /// Same as the modulation-analysis setter, storing the outcome in PowerMonEnableState.
        /// </summary>
        public static bool ApplySettings_PowerMonitor(SegmentMeasurement p, string OnOff)
        {
            bool result = true;

            result = Common.Visa.VisaMain.Write(CmdPowerMonitor(OnOff));
            p.PowerMonEnableState = result;

            return result;
        }

        /// <summary>
        /// The five on/off command builders share one rule: only the exact, case-sensitive "On"
        /// gives 1, so "on" or "ON" gives 0.
        /// </summary>
        private static string CmdModulationAnalysis(string s)
        {
            string cmd = "CONF:ZWAV:SEL:MOD ";
            if (s.Equals("On"))
            {
                return cmd + "1";
            }
            return cmd + "0";
        }

        private static string CmdDataTable(string s)
        {
            string cmd = "CONF:ZWAV:SEL:DATA ";
            if (s.Equals("On"))
            {
                return cmd + "1";
            }
            return cmd + "0";
        }

        private static string CmdPowerVsTime(string s)
        {
            string cmd = "CONF:ZWAV:SEL:PVT ";
            if (s.Equals("On"))
            {
                return cmd + "1";
            }
            return cmd + "0";
        }

        private static string CmdFreqVsTime(string s)
        {
            string cmd = "CONF:ZWAV:SEL:FVT ";
            if (s.Equals("On"))
            {
                return cmd + "1";
            }
            return cmd + "0";
        }

        private static string CmdPowerMonitor(string s)
        {
            string cmd = "CONF:ZWAV:SEL:PMON ";
            if (s.Equals("On"))
            {
                return cmd + "1";
            }
            return cmd + "0";
        }

        /// <summary>
        /// Failure returns 100 and debug mode 192. Otherwise int.Parse is used, which throws on a
        /// reply that is not a plain integer, such as "192.0".
        /// </summary>
        public static int GetMeasInterval()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:MEAS:INT:BIT?", out strBuffer);
            if (result == false)
            {
                return 100;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 192;
            }

            return int.Parse(strBuffer);
        }

        /// <summary>
        /// With unit "[bit]" the value is queried, and failure returns 4999 rather than the 100 of
        /// the overload without a unit. Any other unit skips the query and parses the initial "0",
        /// returning 0.
        /// </summary>
        public static int GetMeasInterval(string stUnit)
        {
            bool result = true;
            string strBuffer = "0";

            if (stUnit == "[bit]")
            {
                result = Common.Visa.VisaMain.Query("CONF:ZWAV:MEAS:INT:BIT?", out strBuffer);
                if (result == false)
                {
                    return 4999;
                }

                if (Common.Visa.VisaMain.IsDebugConnect == true)
                {
                    return 192;
                }
            }

            return int.Parse(strBuffer);
        }

        /// <summary>
        /// Failure and debug mode both return 0, the same as a genuine zero offset, so 0 alone does
        /// not show whether the query worked.
        /// </summary>
        public static int GetMeasOffset()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:MEAS:OFFS:BIT?", out strBuffer);
            if (result == false)
            {
                return 0;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 0;
            }

            return int.Parse(strBuffer);
        }

        /// <summary>
        /// With "[bit]" a failed query returns 4999 and debug mode 0. Other units skip the query
        /// and return 0.
        /// </summary>
        public static int GetMeasOffset(string stUnit)
        {
            bool result = true;
            string strBuffer = "0";

            if (stUnit == "[bit]")
            {
                result = Common.Visa.VisaMain.Query("CONF:ZWAV:MEAS:OFFS:BIT?", out strBuffer);
                if (result == false)
                {
                    return 4999;
                }

                if (Common.Visa.VisaMain.IsDebugConnect == true)
                {
                    return 0;
                }
            }

            return int.Parse(strBuffer);
        }

        /// <summary>
        /// Failure gives 1 and debug mode 10. Otherwise the reply is parsed with the invariant
        /// culture.
        /// </summary>
        public static double GetCaptureTime()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:CAPT:TIME?", out strBuffer);
            if (result == false)
            {
                return 1;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 10;
            }

            return double.Parse(strBuffer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Failure and debug mode both give 1. Otherwise the reply goes through int.Parse and
        /// throws if it is not an integer.
        /// </summary>
        public static int GetStorageCount()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:STOR:COUN?", out strBuffer);
            if (result == false)
            {
                return 1;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 1;
            }

            return int.Parse(strBuffer);
        }

        /// <summary>
        /// OFF maps to "Off" and SFD to "SFD". Failure and unknown replies give "Off", while debug
        /// mode gives "SFD".
        /// </summary>
        public static string GetSyncMode()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:SYNC:MODE?", out strBuffer);
            if (result == false)
            {
                return "Off";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "SFD";
            }
            if (strBuffer == "OFF")
            {
                return "Off";
            }
            if (strBuffer == "SFD")
            {
                return "SFD";
            }
            return "Off";
        }

        /// <summary>
        /// R1, R2 and R3 pass through unchanged. Failure, debug mode and any other reply give "R1".
        /// </summary>
        public static string GetDataRate()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:PHY:DATA:RATE?", out strBuffer);
            if (result == false)
            {
                return "R1";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "R1";
            }
            if (strBuffer == "R1")
            {
                return "R1";
            }
            else if (strBuffer == "R2")
            {
                return "R2";
            }
            else if (strBuffer == "R3")
            {
                return "R3";
            }
            return "R1";
        }

        /// <summary>
        /// MIN maps to "Minimum" and MAN to "Manual". Everything else, failure and debug mode give
        /// "Minimum".
        /// </summary>
        public static string GetPreambleLengthMode()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:PHY:PRE:LENG:MODE?", out strBuffer);
            if (result == false)
            {
                return "Minimum";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return "Minimum";
            }
            if (strBuffer == "MIN")
            {
                return "Minimum";
            }
            if (strBuffer == "MAN")
            {
                return "Manual";
            }
            return "Minimum";
        }

        /// <summary>
        /// Failure gives 8 and debug mode 10. Otherwise the reply goes through int.Parse.
        /// </summary>
        public static int GetPreambleLength()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("CONF:ZWAV:PHY:PRE:LENG?", out strBuffer);
            if (result == false)
            {
                return 8;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 10;
            }

            return int.Parse(strBuffer);
        }

        /// <summary>
        /// Only the exact text "SFD" selects SFD; every other text sends OFF.
        /// </summary>
        private static string CmdSyncMode(string s)
        {
            string cmd = "CONF:ZWAV:SYNC:MODE ";
            if (s.Equals("Off"))
            {
                return cmd + "OFF";
            }
            else if (s.Equals("SFD"))
            {
                return cmd + "SFD";
            }
            return cmd + "OFF";
        }

        /// <summary>
        /// R1, R2 and R3 pass through; any other text sends R1.
        /// </summary>
        private static string CmdDataRate(string s)
        {
            string cmd = "CONF:ZWAV:PHY:DATA:RATE ";
            if (s.Equals("R1"))
            {
                return cmd + "R1";
            }
            else if (s.Equals("R2"))
            {
                return cmd + "R2";
            }
            else if (s.Equals("R3"))
            {
                return cmd + "R3";
            }
            return cmd + "R1";
        }

        /// <summary>
        /// "Manual" sends MAN; every other text sends MIN.
        /// </summary>
        private static string CmdPreambleLengthMode(string s)
        {
            string cmd = "CONF:ZWAV:PHY:PRE:LENG:MODE ";
            if (s.Equals("Minimum"))
            {
                return cmd + "MIN";
            }
            else if (s.Equals("Manual"))
            {
                return cmd + "MAN";
            }
            return cmd + "MIN";
        }


        /// <summary>
        /// The array query runs before the debug check, so it is sent even in debug mode. A real
        /// reply is returned only when it holds at least two values; an empty or one-value list
        /// gives null, which callers must handle.
        /// </summary>
        public static List<Double> GetDataOfPowerVsTimeGraphPow()
        {
            List<Double> yValueList = new List<Double>();

            yValueList = Common.Visa.VisaMain.QueryDoubleArray("FETC:ZWAV:PVT:GRAP?");
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                List<Double> buf = new List<Double>();
                double d = -70;
                int c = 0;

                // Debug data has 101 points starting at -70. Each step c = (current second + cnt)
                // % 3 lies in 0..2 and is added on even cnt and subtracted on odd cnt. At second
                // 10 the values run -70, -69, -71, -71.
                for (int cnt = 0; cnt < 101; cnt++)
                {
                    buf.Add(d);

                    c = (Common.UI.ExString.ToInt(DateTime.Now.ToString("ss")) + cnt) % 3;
                    if (cnt % 2 == 0)
                    {
                        d += c;
                    }
                    else
                    {
                        d -= c;
                    }
                }

                return buf;
            }
            else if (yValueList.Count > 1)
            {
                return yValueList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// In debug mode the time axis is 101 values 0, 0.5, … 50. Otherwise the reply is returned
        /// only when it holds at least two values, else null.
        /// </summary>
        public static List<Double> GetDataOfPowerVsTimeGraphTime()
        {
            List<Double> xValueList = new List<Double>();

            xValueList = Common.Visa.VisaMain.QueryDoubleArray("FETC:ZWAV:PVT:GRAP:TIME?");
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                List<Double> buf = new List<Double>();

                for (int cnt = 0; cnt < 101; cnt++)
                {
                    buf.Add(cnt * 0.5);
                }

                return buf;
            }
            else if (xValueList.Count > 1)
            {
                return xValueList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A failed query gives 0, debug mode 101, and a reply of 99999 is also reported as 0. Any
        /// other reply is parsed as an integer and throws if it is not one.
        /// </summary>
        public static int GetDataOfPowerVsTimeGraphPoint()
        {
            bool result = true;
            int iPoint = 0;
            string sBuf = "";

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:PVT:GRAP:NUMB?", out sBuf);
            if (result == false)
            {
                return 0;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 101;
            }

            iPoint = int.Parse(sBuf);
            if (iPoint == 99999)
            {
                return 0;
            }

            return iPoint;
        }

        /// <summary>
        /// Debug data has 101 values starting at -10, moving up on even cnt and down on odd cnt by
        /// 20 + c, where c = (current second + cnt) % 5. At second 0 the values run -10, 10, -11,
        /// 11. A real reply with fewer than two values gives null.
        /// </summary>
        public static List<Double> GetDataOfFrequencyVsTimeGraphFreq()
        {
            List<Double> yValueList = new List<Double>();

            yValueList = Common.Visa.VisaMain.QueryDoubleArray("FETC:ZWAV:FVT:GRAP?");
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                List<Double> buf = new List<Double>();
                double d = -10;
                int c = 0;

                for (int cnt = 0; cnt < 101; cnt++)
                {
                    buf.Add(d);
                    c = (Common.UI.ExString.ToInt(DateTime.Now.ToString("ss")) + cnt) % 5;
                    if (cnt % 2 == 0)
                    {
                        d += (20 + c);
                    }
                    else
                    {
                        d -= (20 + c);
                    }
                }

                return buf;
            }
            else if (yValueList.Count > 1)
            {
                return yValueList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// In debug mode the symbol axis is 101 values 0, 0.125, … 12.5. Otherwise the same
        /// two-value minimum applies, with null below it.
        /// </summary>
        public static List<Double> GetDataOfFrequencyVsTimeGraphTime()
        {
            List<Double> xValueList = new List<Double>();

            xValueList = Common.Visa.VisaMain.QueryDoubleArray("FETC:ZWAV:FVT:GRAP:SYMB?");
            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                List<Double> buf = new List<Double>();

                for (int cnt = 0; cnt < 101; cnt++)
                {
                    buf.Add(cnt * 0.125);
                }

                return buf;
            }
            else if (xValueList.Count > 1)
            {
                return xValueList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same rules as the power-versus-time point count: 0 on failure or a 99999 reply, 101 in
        /// debug mode, otherwise the parsed integer.
        /// </summary>
        public static int GetDataOfFrequencyVsTimeGraphPoint()
        {
            bool result = true;
            int iPoint = 0;
            string sBuf = "";

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:FVT:GRAP:NUMB?", out sBuf);
            if (result == false)
            {
                return 0;
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                return 101;
            }

            iPoint = int.Parse(sBuf);
            if (iPoint == 99999)
            {
                return 0;
            }

            return iPoint;
        }

        /// <summary>
        /// Returns the raw comma-separated reply, or "" on failure. Debug mode builds 100 values
        /// 0.1·c + 0.02 from 0.02 to about 9.92. The break at c = 99 leaves no trailing comma.
        /// </summary>
        public static string GetDataOfModAnaResTxPowAll()
        {
            bool result = true;
            string strBuffer = "";
            double d = 0;

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:MOD2?", out strBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                strBuffer = "";
                d = 0.1;
                for (int c = 0; c < 100; c++)
                {
                    strBuffer += ((d * c) + 0.02).ToString();
                    if (c >= 99)
                    {
                        break;
                    }
                    else
                    {
                        strBuffer += ",";
                    }
                }
            }
            return strBuffer;

        }

        /// <summary>
        /// Same as the transmit-power fetch, but with MOD3. The debug offset is 0.03, giving about
        /// 0.03 to 9.93.
        /// </summary>
        public static string GetDataOfModAnaResFreqErrAll()
        {
            bool result = true;
            string strBuffer = "";
            double d = 0;

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:MOD3?", out strBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                strBuffer = "";
                d = 0.1;
                for (int c = 0; c < 100; c++)
                {
                    strBuffer += ((d * c) + 0.03).ToString();
                    if (c >= 99)
                    {
                        break;
                    }
                    else
                    {
                        strBuffer += ",";
                    }
                }
            }
            return strBuffer;

        }

        /// <summary>
        /// Raw reply, or "" on failure. Debug mode gives 100 comma-separated values 9, 10, … 108.
        /// </summary>
        public static string GetDataOfPowerMonitorBit()
        {

            bool result = true;
            string strBuffer = "";
            double d = 0;

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:PMON1?", out strBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                strBuffer = "";
                d = 1;
                for (int c = 0; c < 100; c++)
                {
                    strBuffer += ((d * c) + 9).ToString();
                    if (c >= 99)
                    {
                        break;
                    }
                    else
                    {
                        strBuffer += ",";
                    }
                }
            }
            return strBuffer;

        }

        /// <summary>
        /// Raw reply, or "" on failure. Debug values are 0.1·c + 0.09, from 0.09 to about 9.99.
        /// </summary>
        public static string GetDataOfPowerMonitorPer()
        {

            bool result = true;
            string strBuffer = "";
            double d = 0;

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:PMON2?", out strBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                strBuffer = "";
                d = 0.1;
                for (int c = 0; c < 100; c++)
                {
                    strBuffer += ((d * c) + 0.09).ToString();
                    if (c >= 99)
                    {
                        break;
                    }
                    else
                    {
                        strBuffer += ",";
                    }
                }
            }
            return strBuffer;
        }

        /// <summary>
        /// Raw reply, or "" on failure. Debug values are 0.01·c + 0.009, from 0.009 to about 0.999.
        /// </summary>
        public static string GetDataOfPowerMonitorMsec()
        {

            bool result = true;
            string strBuffer = "";
            double d = 0;

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:PMON3?", out strBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                strBuffer = "";
                d = 0.01;
                for (int c = 0; c < 100; c++)
                {
                    strBuffer += ((d * c) + 0.009).ToString();
                    if (c >= 99)
                    {
                        break;
                    }
                    else
                    {
                        strBuffer += ",";
                    }
                }
            }
            return strBuffer;
        }

        /// <summary>
        /// Raw reply, or "" on failure. Debug mode gives 1000 values alternating "0,1,0,1,…",
        /// starting with 0 and with no trailing comma.
        /// </summary>
        public static string GetDataOfDataTableBit()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:DATA:BIT?", out strBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                strBuffer = "";
                for (int c = 0; c < 1000; c++)
                {
                    strBuffer += (c % 2).ToString();
                    if (c >= 999)
                    {
                        break;
                    }
                    else
                    {
                        strBuffer += ",";
                    }
                }
            }
            return strBuffer;

        }

        /// <summary>
        /// Raw reply, or "" on failure. Debug mode gives 2000 values starting with 1: "1,0,1,0,…".
        /// </summary>
        public static string GetDataOfDataTableSymbol()
        {
            bool result = true;
            string strBuffer = "";

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:DATA:SYMB?", out strBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                strBuffer = "";
                for (int c = 0; c < 2000; c++)
                {
                    strBuffer += ((c + 1) % 2).ToString();
                    if (c >= 1999)
                    {
                        break;
                    }
                    else
                    {
                        strBuffer += ",";
                    }
                }
            }
            return strBuffer;

        }

        /// <summary>
        /// Turns a y list into points whose x is the list index: [3.5, -1.0] becomes (0, 3.5) and
        /// (1, -1.0). An empty list gives an empty point list.
        /// </summary>
        private static List<Point> _CreatePointList(List<Double> yList)
        {
            List<Point> pointList = new List<Point>();

            int i = 0;
            double yValue;

            foreach (var y in yList)
            {
                yValue = (Double)y;
                pointList.Add(new Point(i++, yValue));
            }
            return pointList;
        }

        /// <summary>
        /// Builds a MeasurementResult from the MOD1 reply and, when the panel supports
        /// SUP_FUNC_RESULT_DETECT_SIG, the DSIG reply. A failure of either query returns a
        /// default-constructed MeasurementResult. Without that support sBuffer2 stays "" and is
        /// passed on as is. Debug mode replaces the replies with fixed strings of 20 and 2 fields.
        /// </summary>
        public static MeasurementResult GetAllMeasurementResult(PanelZWave p)
        {
            string sBuffer = "";
            bool result;

            result = Common.Visa.VisaMain.Query("FETC:ZWAV:MOD1?", out sBuffer);
            if (result == false)
            {
                return new MeasurementResult();
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                sBuffer = "1.11,2.22,3.33333333,4.44444444,5.55,6.66,999.99,999.99,9.000,10.000,11.000,12.000,13.000,14.000,15.000,16.000,999.99,999.99,999.99,999.99";
            }

            string sBuffer2 = "";
            if (p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_RESULT_DETECT_SIG))
            {
                result = Common.Visa.VisaMain.Query("FETC:ZWAV:DSIG?", out sBuffer2);
                if (result == false)
                {
                    return new MeasurementResult();
                }
                if (Common.Visa.VisaMain.IsDebugConnect == true)
                {
                    sBuffer2 = "111,222";
                }

            }

            return new MeasurementResult(p, sBuffer, sBuffer2);
        }

        /// <summary>
        /// Failure gives "" and debug mode a fixed version string. Otherwise the reply is returned
        /// unchanged.
        /// </summary>
        public static string GetZWaveVersion()
        {
            bool result = true;
            string sBuffer = "";

            result = Common.Visa.VisaMain.Query("STAT:ZWAV:VERS?", out sBuffer);
            if (result == false)
            {
                return "";
            }

            if (Common.Visa.VisaMain.IsDebugConnect == true)
            {
                   return "99.99.99.99";
            }

            return sBuffer;
        }

        /// <summary>
        /// Passes straight through to VisaMain.GetModelNumber. ApplySettings instead compares
        /// p.MODEL_NUMBER when choosing how to route ports.
        /// </summary>
        public static string GetModelNumber()
        {
            return Common.Visa.VisaMain.GetModelNumber();
        }
    }
}
