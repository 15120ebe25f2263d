/*
 * Drives a signal generator with SCPI text commands through VisaMain. InitialApplication connects
 * and selects SCPI. ApplySettings pushes a PanelVsg's port routing and RF settings, and the other
 * methods each wrap one query or write, some of them parsing comma-separated replies.
 * ApplySettings records each command's success in the panel's matching ...State property. The
 * static PackageName and IsUpdate are the only state kept here, and only LoadWaveform changes
 * them.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System;
using System.Globalization;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    internal class VisaVsg
    {

        // Package名称
        public static string PackageName = "";

        // 是否更新波形
        public static bool IsUpdate = true;

        /// <summary>
        /// Returns false if the connection fails, and otherwise the success of the error-queue
        /// query.
        /// </summary>
        public static bool InitialApplication(string rsname, string app)
        {
            bool ret = true;

            // 1. リソースオープン
            ret = VisaMain.Connect(rsname);

            // 2. システム言語設定
            if (ret)
            {
                // The language is set only after a successful connect, because every later command
                // here is SCPI text.
                VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
                string str = "";
                // The error text read back is discarded; only the query's success becomes the
                // result.
                ret = VisaMain.Query(":SYSTem:ERRor:ALL?", out str);
            }

            return ret;
        }


        /// <summary>
        /// Ports are routed first, and only for the listed model numbers; any other model goes
        /// straight to the error query and RF settings. A routing failure jumps to RETURNLOC, so no
        /// RF setting is sent.
        /// </summary>
        public static bool ApplySettings(PanelVsg p)
        {
            bool ret = true;
            string input = "";
            string output = "";

            // 機種がMU887000Aの場合
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // I/Oポート設定
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    // The MU887000A/MU887001A path knows four ports.
                    case "Port 1":
                        input = "PORT1";
                        break;
                    case "Port 2":
                        input = "PORT2";
                        break;
                    case "Port 3":
                        input = "PORT3";
                        break;
                    case "Port 4":
                        input = "PORT4";
                        break;
                    // An unrecognized input name falls back to PORT1.
                    default:
                        input = "PORT1";
                        break;
                }
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        output = "PORT1";
                        break;
                    case "Port 2":
                        output = "PORT2";
                        break;
                    case "Port 3":
                        output = "PORT3";
                        break;
                    case "Port 4":
                        output = "PORT4";
                        break;
                    // An unrecognized output name falls back to PORT2, so by default the route is
                    // PORT1 to PORT2.
                    default:
                        output = "PORT2";
                        break;
                }
                // For example, Port 3 in and Port 1 out sends ":ROUTe:PORT:CONNect:DIRection
                // PORT3,PORT1".
                ret = VisaMain.Write(":ROUTe:PORT:CONNect:DIRection " + input + "," + output);
                // The input and output flags both take the single write's result, because one
                // command sets the whole route.
                p.SegPort00.InputPortState = ret;
                p.SegPort00.OutputPortState = ret;
                if (!ret)
                {
                    goto RETURNLOC;
                }
            }

            // 機種がMU887002Aの場合
            if (p.MODEL_NUMBER == "MU887002A")
            {
                // I/Oポート設定
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    // The MU887002A path has twelve ports plus Off for the input.
                    case "Port 1":
                        input = "PORT1";
                        break;
                    case "Port 2":
                        input = "PORT2";
                        break;
                    case "Port 3":
                        input = "PORT3";
                        break;
                    case "Port 4":
                        input = "PORT4";
                        break;
                    case "Port 5":
                        input = "PORT5";
                        break;
                    case "Port 6":
                        input = "PORT6";
                        break;
                    case "Port 7":
                        input = "PORT7";
                        break;
                    case "Port 8":
                        input = "PORT8";
                        break;
                    case "Port 9":
                        input = "PORT9";
                        break;
                    case "Port 10":
                        input = "PORT10";
                        break;
                    case "Port 11":
                        input = "PORT11";
                        break;
                    case "Port 12":
                        input = "PORT12";
                        break;
                    case "Off":
                        input = "OFF";
                        break;
                    default:
                        input = "PORT1";
                        break;
                }

                // ロードボタン
                if (p.SegPort.IsLoadClicked_apply)
                {
                    // The flag is cleared so that the next apply without a new Load click takes
                    // the else branch. The counter becoming non-zero makes that branch use the
                    // stored output list.
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;
                    output = "";
                    // Each checked port adds a comma-prefixed name; for example, ports 1 and 3
                    // build ",PORT1,PORT3".
                    if (p.SegPort.port1)
                    {
                        output += "," + "PORT1";
                    }
                    if (p.SegPort.port2)
                    {
                        output += "," + "PORT2";
                    }
                    if (p.SegPort.port3)
                    {
                        output += "," + "PORT3";
                    }
                    if (p.SegPort.port4)
                    {
                        output += "," + "PORT4";
                    }
                    if (p.SegPort.port5)
                    {
                        output += "," + "PORT5";
                    }
                    if (p.SegPort.port6)
                    {
                        output += "," + "PORT6";
                    }
                    if (p.SegPort.port7)
                    {
                        output += "," + "PORT7";
                    }
                    if (p.SegPort.port8)
                    {
                        output += "," + "PORT8";
                    }
                    if (p.SegPort.port9)
                    {
                        output += "," + "PORT9";
                    }
                    if (p.SegPort.port10)
                    {
                        output += "," + "PORT10";
                    }
                    if (p.SegPort.port11)
                    {
                        output += "," + "PORT11";
                    }
                    if (p.SegPort.port12)
                    {
                        output += "," + "PORT12";
                    }
                    // With no port checked, the route is sent with OFF as its output.
                    if (output == "")
                    {
                        output = ",OFF";
                        // The list is stored with its leading comma, the same form that the
                        // Get_OutputPort branch strips with Substring(1).
                        p.SegPort.OutputPortForm.Set_OutputPort(ref output);
                        ret = VisaMain.Write(":ROUTe:PORT:CONNect:DIRection " + input + "," + "OFF");
                    }
                    else
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref output);
                        // Dropping the leading comma turns ",PORT1,PORT3" into "PORT1,PORT3" for
                        // the command.
                        output = output.Substring(1);
                        ret = VisaMain.Write(":ROUTe:PORT:CONNect:DIRection " + input + "," + output);
                    }
                }
                else
                {
                    // While updateCounter is 0, the current routing is read back through
                    // GetPortSCPI and sent again with the panel's chosen input.
                    if (p.SegPort.updateCounter == 0)
                    {
                        int i;
                        int j;
                        string s;
                        VisaMain.GetPortSCPI(out i, out j, out s);
                        if (s == "")
                        {
                            // An empty multi-port string means one output in j, and 13 is sent as
                            // OFF. That is the same value GetPort uses for OFF.
                            if (j == 13)
                            {
                                ret = VisaMain.Write(":ROUTe:PORT:CONNect:DIRection " + input + "," + "OFF");
                            }
                            else
                            {
                                ret = VisaMain.Write(":ROUTe:PORT:CONNect:DIRection " + input + ",PORT" + j);
                            }
                        }
                        else
                        {
                            // A non-empty s already holds the comma-joined list of outputs.
                            ret = VisaMain.Write(":ROUTe:PORT:CONNect:DIRection " + input + "," + s);
                        }
                    }
                    else
                    {
                        string st;
                        p.SegPort.OutputPortForm.Get_OutputPort(out st);
                        // Strips the leading comma of the stored list, for example ",PORT2,PORT5"
                        // becomes "PORT2,PORT5".
                        st = st.Substring(1);
                        ret = VisaMain.Write(":ROUTe:PORT:CONNect:DIRection " + input + "," + st);
                    }
                }


                // As in the four-port path, one write result sets both flags, and a failure skips
                // the rest.
                p.SegPort.InputPortState = ret;
                p.SegPort.OutputPortState = ret;
                if (!ret)
                {
                    goto RETURNLOC;
                }
            }


            string tt = "";
            // Reads the instrument's error queue and discards its text; only a successful read
            // lets the RF settings be sent.
            ret = VisaMain.Query(":SYSTem:ERRor:ALL?", out tt);

            // The settings are sent in a fixed chain: frequency, AWGN state, C/N, level, polarity,
            // baseband mode, output state, subsection switch. Each one is sent only if the
            // previous one succeeded. After a failure, the ...State flags of the later settings
            // keep their earlier values.
            if (ret)
            {
                // 信号発生器 RF設定 Frequency
                ret = VisaMain.Write(":SOURce:GPRF:GENerator:RFSettings:FREQuency " + p.SegCommon.Frequency + "MHZ");
                p.SegCommon.FrequencyState = ret;
                if (ret)
                {
                    // AWGN ACTIVE
                    ret = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:NOISe:STATe " + p.SegAwgn.Output);
                    p.SegAwgn.OutputState = ret;
                    if (ret)
                    {
                        // CN Ratio
                        ret = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:NOISe:CN " + p.SegAwgn.CNRatio);
                        p.SegAwgn.CNRatioState = ret;
                        if (ret)
                        {
                            // 信号発生器 レベル設定 Level
                            ret = VisaMain.Write(":SOURce:GPRF:GENerator:RFSettings:LEVel " + p.SegCommon.Level);
                            p.SegCommon.LevelState = ret;
                            if (ret)
                            {
                                ret = VisaMain.Write(":SOURce:GPRF:GENerator:RFSettings:DM:POLarity " + ExSpecificAnalysisControl.SelectedName(p.SegBaseBand.SpectrumReverse));
                                p.SegBaseBand.SpectrumReverseState = ret;
                                if (ret)
                                {
                                    ret = VisaMain.Write(":SOURce:GPRF:GENerator:BBMode " + ExSpecificAnalysisControl.SelectedName(p.SegCommon.Modulation));
                                    p.SegCommon.ModulationState = ret;
                                    if (ret)
                                    {
                                        ret = VisaMain.Write(":SOURce:GPRF:GENerator:STATe " + p.SegCommon.OutPut);
                                        p.SegCommon.OutPutState = ret;
                                        if (ret)
                                        {
                                            // The combo box's selected value is sent as text
                                            // through SetSubSectionSwitch.
                                            ret = SetSubSectionSwitch(ExSpecificAnalysisControl.SelectedValue(p.SegCommon.SubSectionSwitchCbx).ToString());
                                            p.SegCommon.SubSectionSwitchCbxState = ret;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        // Both the port-routing failures and the normal end reach this label, and ret holds the
        // last command's result.
        RETURNLOC:

            return ret;
        }

        /// <summary>
        /// Returns the reply text. On a failed query it returns whatever Query left in rx_str.
        /// </summary>
        public static string GetModulation()
        {
            bool ret = true;
            String rx_str = "";
            ret = VisaMain.Query(":SOURce:GPRF:GENerator:BBMode? ", out rx_str);
            return rx_str;
        }

        public static string GetOutput()
        {
            bool ret = true;
            String rx_str = "";
            ret = VisaMain.Query(":SOURce:GPRF:GENerator:STATe?", out rx_str);
            return rx_str;

        }

        public static string GetAWGNOutput()
        {
            bool ret = true;
            String rx_str = "";
            ret = VisaMain.Query(":SOURce:GPRF:GENerator:ARB:NOISe:STATe?", out rx_str);
            return rx_str;
        }

        /// <summary>
        /// The numeric getters rely on VisaMain.QueryDouble/QueryInt, so their failure values come
        /// from there.
        /// </summary>
        public static double GetInputLevel()
        {
            return VisaMain.QueryDouble(":SOURce:GPRF:GENerator:RFSettings:LEVel?");
        }

        public static string GetAWGNSwitch()
        {
            bool ret = true;
            string rx_str = "";
            ret = VisaMain.Query(":SOURce:GPRF:GENerator:ARB:NOISe:STATe?", out rx_str);
            return rx_str;
        }

        public static double GetFrequency()
        {
            return VisaMain.QueryDouble(":SOURce:GPRF:GENerator:RFSettings:FREQuency?");
        }

        /// <summary>
        /// Keeps only the first comma-separated field of the reply, for example "ON,1" gives "ON".
        /// On failure the text from Query is returned unchanged.
        /// </summary>
        public static string GetSubSectionSwitch()
        {
            bool ret = true;
            string rx_str = "";
            ret = VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch?", out rx_str);
            if (ret)
            {
                var Column = rx_str.Split(',');

                if (Column.Count() > 0)
                {
                    rx_str = Column[0];
                }
            }
            return rx_str;
        }

        public static double GetGSMCCHFrequency()
        {
            return VisaMain.QueryDouble(":SOURce:GPRF:GENerator:GSM:RX:FREQuency:CCH?");
        }

        public static int GetAWGNCNRatio()
        {
            return VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:NOISe:CN?");
        }

        /// <summary>
        /// Both outputs stay -1 if the query fails or the reply has fewer than two fields. For
        /// example, "2,3" gives TCHSlotNum 2 and TCHSlotPos 3. A non-integer field makes int.Parse
        /// throw.
        /// </summary>
        public static void GetGSMSlotconfiguration(out int TCHSlotNum, out int TCHSlotPos)
        {
            bool ret = true;
            string rst_str = "";

            TCHSlotNum = TCHSlotPos = -1;

            ret = VisaMain.Query(":SOURce:GPRF:GENerator:GSM:WAVeform:SCONfig?", out rst_str);
            if (!ret)
            {
                return;
            }

            string[] Column = rst_str.Split(',');
            if (Column.Length > 1)
            {
                TCHSlotNum = int.Parse(Column[0]);
                TCHSlotPos = int.Parse(Column[1]);
            }
        }

        /// <summary>
        /// Returns null if the query fails. Otherwise it returns one value per comma-separated
        /// field, parsed with the invariant culture so '.' is the decimal point; for example,
        /// "-10.5,-20" gives {-10.5, -20}.
        /// </summary>
        public static double[] GetGSMSlotLevel()
        {
            bool ret = true;
            string rx_str = "";
            double[] LevelArray = null;

            int Counter = 0;

            ret = VisaMain.Query(":SOURce:GPRF:GENerator:GSM:RX:LEVel:SLOT?", out rx_str);
            if (ret)
            {
                string[] Column = rx_str.Split(',');

                LevelArray = new double[Column.Count()];

                foreach (string ch in Column)
                    LevelArray[Counter++] = double.Parse(ch, CultureInfo.InvariantCulture);
            }

            return LevelArray;
        }

        /// <summary>
        /// If the query fails, the text from Query is returned as it stands.
        /// </summary>
        public static string GetWaveform()
        {
            bool ret = true;
            string rst_str = "";
            string[] Column = null;

            // On success, the first comma-separated field is the result.
            ret = VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:SELect?", out rst_str);
            if (ret)
            {
                Column = rst_str.Split(',');
            }

            return Column != null ? Column[0] : rst_str;
        }

        /// <summary>
        /// Returns null when the waveform count is below 1. Otherwise it returns an array of that
        /// length, filled by name queries numbered from 1.
        /// </summary>
        public static string[] GetLoadedWaveform()
        {
            bool ret = true;
            String rx_str = "";
            string[] Column = null;

            int count = 0;

            count = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");

            if (count >= 1)
            {
                Column = new string[count];

                for (int Index = 0; Index < count; Index++)
                {
                    ret = VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:NAME? " + (Index + 1), out rx_str);

                    // Stops at the first failed name query, leaving that entry and all later ones
                    // null.
                    if (!ret)
                        break;

                    Column[Index] = rx_str;
                }
            }

            return Column;
        }

        public static string GetSpectrumReverse()
        {
            bool ret = true;
            String rx_str = "";
            ret = VisaMain.Query(":SOURce:GPRF:GENerator:RFSettings:DM:POLarity?", out rx_str);
            return rx_str;
        }

        public static int GetGSMWaveformSelect()
        {
            return VisaMain.QueryInt(":SOURce:GPRF:GENerator:GSM:WAVeform:PATTern:SELect?");
        }

        /// <summary>
        /// The FILE:LOAD? reply decides the path. 0 returns true with no load command and no change
        /// to PackageName or IsUpdate, 1 performs the load, and any other value returns false.
        /// </summary>
        public static bool LoadWaveform(string Waveform)
        {
            int ret = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:FILE:LOAD? " + "\"" + Waveform + "\"");

            switch (ret)
            {
                case 0:
                    return true;
                case 1:
                    {
                        // The count before loading is the baseline; the load counts as finished
                        // once the count reaches baseline + 1.
                        int iOldLoadCounter = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
                        bool result1 = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:FILE:LOAD " + "\"" + Waveform + "\"");
                        if (!result1)
                            return false;
                        int iNewLoadCounter, iPolls = 0;
                         // Polls every 100 ms until the count reaches old+1; after 3000 polls the
                         // load counts as failed.
                         do
			            {
			                iNewLoadCounter = VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
			                if (iOldLoadCounter + 1 == iNewLoadCounter)
			                    break;
			                // 3000 polls with 100 ms sleeps allow about 300 seconds before giving
			                // up.
			                if (++iPolls >= 3000)
			                    return false;
			                System.Threading.Thread.Sleep(100);
			            }while(true);

                        // IsUpdate becomes false only when the same name is loaded twice in a row
                        // through this path. For example, loading "A" then "A" again gives false,
                        // and then "B" gives true.
                        IsUpdate = PackageName == Waveform ? false : true;
                        PackageName = Waveform;
                        return result1;
                    }
                default:
                    return false;
            }
        }

        public static int GetWaveformCount()
        {
            return VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
        }

        /// <summary>
        /// Package numbers are 1-based, as in GetLoadedWaveform's Index + 1.
        /// </summary>
        public static bool GetWaveformName(int PackageNo, out string PackageName)
        {
            return VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:NAME? " + PackageNo, out PackageName);
        }

        /// <summary>
        /// The package name is sent in double quotes, as in the other pattern queries.
        /// </summary>
        public static int GetWaveformGroupNum(string PackageName)
        {
            return VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:COUNt? " + "\"" + PackageName + "\"");
        }

        public static bool GetPatternName(string PackageName, int GroupNo, out string Pattern)
        {
            return VisaMain.Query(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:NAME? " + "\"" + PackageName + "\"" + "," + GroupNo, out Pattern);
        }

        public static int GetWaveformGroupNumber(string PackageName, int index)
        {
            return VisaMain.QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern? " + "\"" + PackageName + "\"" + "," + index);
        }

        public static bool SetPattern(string Package, int PatternNo)
        {
            bool ret = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:SELect " + "\"" + Package + "\"" + "," + PatternNo);
            return ret;
        }

        public static bool SetSubSectionSwitch(string SubsectionSw)
        {
            bool ret = VisaMain.Write(":SOURce:GPRF:GENerator:ARB:WAVeform:SSWitch " + SubsectionSw);
            return ret;
        }

        /// <summary>
        /// The input is written with its ToString() text, and output is inserted unchanged, so a
        /// comma-joined list routes several outputs.
        /// </summary>
        public static bool SetPort(PortSelector input, string output)
        {
            string str = string.Format(":ROUTe:PORT:CONNect:DIRection {0},{1}", input.ToString(), output);
            return VisaMain.Write(str);
        }

        /// <summary>
        /// OFF is reported as 13. On a failed query all outputs stay 0 or empty and false is
        /// returned.
        /// </summary>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            bool ret = true;
            string rx_str = "";

            input = 0;
            output = 0;
            output_str = "";

            ret = VisaMain.Query(":ROUTe:PORT:CONNect:DIRection?", out rx_str);
            if (ret)
            {
                string[] Column = rx_str.Split(',');
                // A two-field reply, for example "PORT3,PORT5", gives input 3 and output 5.
                if (Column.Length == 2)
                {
                    if (Column[0] == "OFF")
                    {
                        input = 13;
                    }
                    else
                    {
                        input = int.Parse(Column[0].Replace("PORT", ""));
                    }

                    if (Column[1] == "OFF")
                    {
                        output = 13;
                    }
                    else
                    {
                        output = int.Parse(Column[1].Replace("PORT", ""));
                    }
                }
                else if (Column.Length > 2)
                {
                    // With more than two fields, output stays 0 and the outputs after the first
                    // field are joined back into output_str. For example, "PORT1,PORT2,PORT4"
                    // gives input 1 and output_str "PORT2,PORT4".
                    if (Column[0] == "OFF")
                    {
                        input = 13;
                    }
                    else
                    {
                        input = int.Parse(Column[0].Replace("PORT", ""));
                    }

                    for (int i = 1; i < Column.Length; i++)
                    {
                        output_str += Column[i];
                        if (i != Column.Length - 1)
                        {
                            output_str += ",";
                        }
                    }
                }
                else
                {
                    // A reply without a comma reports port 1 for both input and output.
                    input = 1;
                    output = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Switches to the NATIVE language for the model query and then sets SCPI again, whatever
        /// language was selected before.
        /// </summary>
        public static string GetModelNumber()
        {
            VisaMain.SystemLanguage = VisaMain.eLanguage.NATIVE;

            string number = VisaMain.GetModelNumber();

            VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
            return number;
        }
    }
}
