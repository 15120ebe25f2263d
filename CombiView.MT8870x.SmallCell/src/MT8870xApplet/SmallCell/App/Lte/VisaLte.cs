/*
 * Static helpers that drive a measuring instrument for LTE downlink batch measurements: settings
 * go out as text commands through VisaMain.Write, and most readings come back through
 * VisaMain.Query or its array variants. The Apply methods walk a panel or carrier settings object
 * field by field in a fixed order. Each UI label is turned into a command token by a private Cmd
 * helper, each write's success is recorded on the matching State property of that object, and in
 * most steps the first failed write ends the run. The Get methods reverse this: they query one
 * setting and map the reply back to the label the Cmd helpers accept, or return a fixed fallback
 * when the query fails. InitialApplication opens the link, the last three methods handle
 * measurement switches, averaging counts and fetched results, and the Apply methods always address
 * component carrier 0 and band 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
{
    class VisaLte
    {
        /// <summary>
        /// Connects to the resource named by rsname, then initialises the application with app and
        /// std only if the connection succeeded. A false result doesn't say which of the two steps
        /// failed. The other methods here talk through the same VisaMain link this opens.
        /// </summary>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            bool ret = true;

            ret = VisaMain.Connect(rsname);

            if (ret)
            {
                ret = VisaMain.InitApplication_SmallCell(app, std);
            }

            return ret;
        }

        /// <summary>
        /// Passes one raw command string to VisaMain.Write without any translation and returns that
        /// write's success flag.
        /// </summary>
        public static bool VisaAppleteWrite(string cmd)
        {
            bool ret = true;
            ret = VisaMain.Write(cmd);
            return ret;
        }

        /// <summary>
        /// Returns the model string VisaMain reports. ApplySettings compares PanelLte.MODEL_NUMBER
        /// against fixed model strings to decide which port command, if any, it sends.
        /// </summary>
        public static String GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }

        /// <summary>
        /// Reads a per-band point count from result type 3. Only when that count exceeds 1 does it
        /// fetch result type 11 and let RemoveNonMeasureData fill the point list using that count.
        /// Otherwise it returns null instead of an empty list, so callers must check for null
        /// before plotting.
        /// </summary>
        public static List<Point> GetDataOfAclrGraph(int Band)
        {
            List<Point> pts = new List<Point>();
            List<int> data_bac_officialInt = new List<int>();
            // The integer reply is handed to RemoveNonMeasureDataInt, and the list it fills is
            // then indexed by Band. Band must lie inside that list, or the List indexer throws
            // ArgumentOutOfRangeException.
            List<int> response_bac_Int = VisaMain.QueryIntArray("FETC:BATC? 3");
            VisaMain.RemoveNonMeasureDataInt(response_bac_Int, ref data_bac_officialInt);
            int measurementsCCallBands = data_bac_officialInt[Band];
            // A count of 0 or 1 gives null. With a count of, say, 5, result type 11 is fetched and
            // that 5 is passed on as the number of measurements.
            if (measurementsCCallBands > 1)
            {
                List<double> response_bac = VisaMain.QueryDoubleArray("FETC:BATC? 11");
                VisaMain.RemoveNonMeasureData(response_bac, ref pts, measurementsCCallBands);
            }
            else
            {
                pts = null;
            }
            return pts;
        }

        /// <summary>
        /// Works the same way as GetDataOfAclrGraph and reads the same per-band count from result
        /// type 3, but fetches result type 12 for the points. Both methods therefore return null
        /// under the same condition.
        /// </summary>
        public static List<Point> GetDataOfAclrFreq(int Band)
        {
            List<Point> pts = new List<Point>();
            List<int> data_bac_officialInt = new List<int>();
            List<int> response_bac_Int = VisaMain.QueryIntArray("FETC:BATC? 3");
            VisaMain.RemoveNonMeasureDataInt(response_bac_Int, ref data_bac_officialInt);
            int measurementsCCallBands = data_bac_officialInt[Band];
            if (measurementsCCallBands > 1)
            {
                List<double> response_bac = VisaMain.QueryDoubleArray("FETC:BATC? 12");
                VisaMain.RemoveNonMeasureData(response_bac, ref pts, measurementsCCallBands);
            }
            else
            {
                pts = null;
            }
            return pts;
        }


        /// <summary>
        /// Reads the instrument's current input and output port, plus an output string.
        /// ApplySettings uses the same call on its first apply after connecting, where an empty
        /// output_str means the numeric output is used instead.
        /// </summary>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            return VisaMain.GetPort(out input, out output, out output_str);
        }

        /// <summary>
        /// Sends bandwidth, then test model, for carrier 0. The test model goes out only if the
        /// bandwidth write succeeded, so after a bandwidth failure CcTestModelState keeps its
        /// earlier value. Returns the result of the last write attempted.
        /// ApplySettingsComponentCarrier runs this first and then branches on the test model.
        /// </summary>
        public static bool ApplySettingsComponentCarrierTestModel(SegmentComponentCarrier p)
        {
            bool ret = true;
            int CcNo = 0;

            //TM
            ret = VisaMain.Write(CmdCcBandwidth(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcBandwidth)));
            p.CcBandwidthState = ret;
            if (ret)
            {
                ret = VisaMain.Write(CmdCcTestModel(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcTestModel)));
                p.CcTestModelState = ret;
            }

            return ret;
        }

        /// <summary>
        /// Applies the whole carrier panel for carrier 0. The detailed channel settings are sent
        /// only when the test model label is Off; with a named test model they are skipped and only
        /// the two free settings follow. The first failed write jumps to END, which skips the free
        /// settings too and leaves every later State flag at its old value.
        /// </summary>
        public static bool ApplySettingsComponentCarrier(SegmentComponentCarrier p)
        {
            bool ret = true;
            int CcNo = 0;

            ret = ApplySettingsComponentCarrierTestModel(p);

            if (ret)
            {
                // The check is on the UI label, not on the token that was sent. CmdCcTestModel
                // sends OFF for any unlisted label, but only the exact text "Off" enters this
                // block.
                if (ExSpecificAnalysisControl.SelectedValue2Text(p.CcTestModel) == "Off")
                {

                    // Every step in this block writes, stores the result on its State property,
                    // and jumps to END on failure. A new setting inserted here needs all three
                    // parts, or a failure would go unrecorded and the later writes would still
                    // run.
                    ret = VisaMain.Write(CmdCcSynchronizationMode(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcSynchronizationMode)));
                    p.CcSynchronizationModeState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdCcReferenceSignalMode(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcReferenceSignalMode)));
                    p.CcReferenceSignalModeState = ret;
                    if (!ret) goto END;

                    // Numeric settings skip the Cmd helpers and are built inline as header,
                    // carrier number, comma and value. For example, carrier 0 with boosting 3
                    // gives CALC:BATC:CC:RSIG:POW:BOOS 0,3.
                    ret = VisaMain.Write("CALC:BATC:CC:RSIG:POW:BOOS " + CcNo.ToString() + "," + p.CcReferenceSignalBoosting.ToString());
                    p.CcReferenceSignalBoostingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdCcReferenceSignalAntennaNumber(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcReferenceSignalAntennaNumber)));
                    p.CcReferenceSignalAntennaNumberState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:APOR " + CcNo.ToString() + "," + p.CcReferenceSignalAntennaPort.ToString());
                    p.CcReferenceSignalAntennaPortState = ret;
                    if (!ret) goto END;

                    // Any modulation label other than QPSK, 16Qam or 64Qam is sent as AUTO by
                    // CmdCcPDSCHModulationScheme.
                    ret = VisaMain.Write(CmdCcPDSCHModulationScheme(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcPDSCHModulationScheme)));
                    p.CcPDSCHModulationSchemeState = ret;

                    if (!ret) goto END;

                    // CmdSwitchOnOff receives the header with the carrier number and trailing
                    // comma already attached. It appends 0 only for the exact label Off and 1 for
                    // anything else.
                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:CHAN:EST " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcBatchChannelEstimation)));
                    p.CcBatchChannelEstimationState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PBCH " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPBCH)));
                    p.CcPBCHState = ret;
                    if (!ret) goto END;

                    // Each channel is sent as a group: the presence switch first, then the auto
                    // power switch, then the boosting value.
                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PBCH:POW:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPBCHPowerAuto)));
                    p.CcPBCHPowerAutoState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:PBCH:POW:BOOS " + CcNo.ToString() + "," + p.CcPBCHPowerBoosting.ToString());
                    p.CcPBCHPowerBoostingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PSS " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPrimarySynchronizationSignal)));
                    p.CcPrimarySynchronizationSignalState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PSS:POW:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPrimarySynchronizationSignalPowerAuto)));
                    p.CcPrimarySynchronizationSignalPowerAutoState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:PSS:POW:BOOS " + CcNo.ToString() + "," + p.CcPrimarySynchronizationSignalBoosting.ToString());
                    p.CcPrimarySynchronizationSignalBoostingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:SSS " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcSecondarySynchronizationSignal)));
                    p.CcSecondarySynchronizationSignalState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:SSS:POW:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcSecondarySynchronizationSignalPowerAuto)));
                    p.CcSecondarySynchronizationSignalPowerAutoState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:SSS:POW:BOOS " + CcNo.ToString() + "," + p.CcSecondarySynchronizationSignalBoosting.ToString());
                    p.CcSecondarySynchronizationSignalBoostingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PDCC " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPDCCH)));
                    p.CcPDCCHState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PDCC:POW:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPDCCHPowerAuto)));
                    p.CcPDCCHPowerAutoState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:PDCC:POW:BOOS " + CcNo.ToString() + "," + p.CcPDCCHPowerBoosting.ToString());
                    p.CcPDCCHPowerBoostingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PDCC:SYMB:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPDCCHSymbolAuto)));
                    p.CcPDCCHSymbolAutoState = ret;
                    if (!ret) goto END;

                    // The easy mapping format and number are sent right after the mapping mode,
                    // whichever mode was chosen, including Full and Auto.
                    ret = VisaMain.Write(CmdCcPDCCHMapping(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcPDCCHMapping)));
                    p.CcPDCCHMappingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdCcPDCCHMappingFormat(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcPDCCHMappingFormat)));
                    p.CcPDCCHMappingFormatState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:PDCC:MAPP:EASY:NUMB " + CcNo.ToString() + "," + p.CcPDCCHMappingNumber.ToString());
                    p.CcPDCCHMappingNumberState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PCF " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPCFICH)));
                    p.CcPCFICHState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PCF:POW:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPCFICHPowerAuto)));
                    p.CcPCFICHPowerAutoState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:PCF:POW:BOOS " + CcNo.ToString() + "," + p.CcPCFICHBoosting.ToString());
                    p.CcPCFICHBoostingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PHIC " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPHICH)));
                    p.CcPHICHState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PHIC:POW:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPHICHPowerAuto)));
                    p.CcPHICHPowerAutoState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:PHIC:POW:BOOS " + CcNo.ToString() + "," + p.CcPHICHBoosting.ToString());
                    p.CcPHICHBoostingState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdCcPHICHNG(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcPHICHNG)));
                    p.CcPHICHNGState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdCcPHICHDuration(CcNo, ExSpecificAnalysisControl.SelectedValue2Text(p.CcPHICHDuration)));
                    p.CcPHICHDurationState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write(CmdSwitchOnOff("CALC:BATC:CC:PDSC:POW:AUTO " + CcNo.ToString() + ",", ExSpecificAnalysisControl.SelectedValue2Text(p.CcPDSCHPowerAuto)));
                    p.CcPDSCHPowerAutoState = ret;
                    if (!ret) goto END;

                    ret = VisaMain.Write("CALC:BATC:CC:PDSC:POW:BOOS " + CcNo.ToString() + "," + p.CcPDSCHBoosting.ToString());
                    p.CcPDSCHBoostingState = ret;
                    if (!ret) goto END;
                }

                // Reached after the detailed block completes, or directly when a test model is
                // selected. Both paths send the cell ID and PDCCH symbol number.
                ret = ApplySettingsComponentCarrierFree(p);

            }

        // Shared exit for the early jumps and the normal path. ret then holds the result of the
        // last write attempted.
        END:
            return ret;
        }

        /// <summary>
        /// Sends the reference signal cell ID, then the PDCCH symbol number, for carrier 0. The
        /// second write goes out only if the first succeeded. ApplySettingsComponentCarrier calls
        /// this whether or not a test model is selected, as long as the test model step succeeded.
        /// </summary>
        public static bool ApplySettingsComponentCarrierFree(SegmentComponentCarrier p)
        {
            bool ret = true;
            int CcNo = 0;


            ret = VisaMain.Write("CALC:BATC:CC:RSIG:CELL " + CcNo.ToString() + "," + p.CcReferenceSignalCellID.ToString());
            p.CcReferenceSignalCellIDState = ret;
            if (ret)
            {
                ret = VisaMain.Write("CALC:BATC:CC:PDCC:SYMB:NUMB " + CcNo.ToString() + "," + p.CcPDCCHSymbolNumber.ToString());
                p.CcPDCCHSymbolNumberState = ret;
            }

            return ret;
        }

        // display apply
        public static bool ApplySettings(PanelLte p)
        {
            // Sends the main panel in this order: port routing (chosen by model), centre
            // frequency, capture timing, trigger, input level, OBUE standards, then the
            // interfering settings. Each write's success goes to the matching State property on p.
            // A failure in any step up to the interfering mode jumps to END.
            bool ret = true;
            // BandNo and BI stay 0, so every band-indexed command here addresses band 0.
            int BandNo = 0;
            int BI = 0;
            string input = "";
            string output = "";
            string UPORT;
            // portI and portO start at 2, but GetPort assigns both through its out parameters in
            // the connect case.
            int portI = 2;
            int portO = 2;

            string port_temp = "";

            // The model string decides the port command. The first two models take one input and
            // one output from SegPort00. The third takes an input plus a list of outputs from
            // SegPort. Any other model string sends no port command and goes straight to the
            // frequency.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // An input name that isn't one of the four ports falls back to PORT1.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1": input = "PORT1"; break;
                    case "Port 2": input = "PORT2"; break;
                    case "Port 3": input = "PORT3"; break;
                    case "Port 4": input = "PORT4"; break;
                    default: input = "PORT1"; break;
                }

                // An unknown output name falls back to PORT2, so with both names unknown the
                // command is PORT PORT1,PORT2.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1": output = "PORT1"; break;
                    case "Port 2": output = "PORT2"; break;
                    case "Port 3": output = "PORT3"; break;
                    case "Port 4": output = "PORT4"; break;
                    default: output = "PORT2"; break;
                }

                // One command sets both directions, so both State flags receive the same result.
                ret = VisaMain.Write("PORT " + input + "," + output);
                p.SegPort00.InputPortState = ret;
                p.SegPort00.OutputPortState = ret;

                if (!ret) goto END;

            }

            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // This model accepts twelve port names and Off for the input. Any other name
                // becomes PORT1.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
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

                // Three cases decide the output list. A pending load from the output form sends
                // the selected ports. The first apply after connecting (updateCounter still 0)
                // reuses the instrument's current output. Any later apply resends the list stored
                // in the form.
                if (p.SegPort.IsLoadClicked_apply)  //SendAll Case
                {
                    // Clearing the flag and raising updateCounter sends later applies to the last
                    // branch, which reads back what this branch stores in the form.
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;

                    // Each selected port is appended with a leading comma; for example, port1 and
                    // port3 give ",PORT1,PORT3". That string, comma included, is stored in the
                    // form.
                    UPORT = "";
                    if (p.SegPort.port1) UPORT = UPORT + ",PORT1";
                    if (p.SegPort.port2) UPORT = UPORT + ",PORT2";
                    if (p.SegPort.port3) UPORT = UPORT + ",PORT3";
                    if (p.SegPort.port4) UPORT = UPORT + ",PORT4";
                    if (p.SegPort.port5) UPORT = UPORT + ",PORT5";
                    if (p.SegPort.port6) UPORT = UPORT + ",PORT6";
                    if (p.SegPort.port7) UPORT = UPORT + ",PORT7";
                    if (p.SegPort.port8) UPORT = UPORT + ",PORT8";
                    if (p.SegPort.port9) UPORT = UPORT + ",PORT9";
                    if (p.SegPort.port10) UPORT = UPORT + ",PORT10";
                    if (p.SegPort.port11) UPORT = UPORT + ",PORT11";
                    if (p.SegPort.port12) UPORT = UPORT + ",PORT12";

                    // With no port selected, ",OFF" is stored, keeping the leading comma so the
                    // last branch can still strip exactly one character.
                    if (UPORT == "")
                    {
                        UPORT = ",OFF";
                        p.SegPort.OutputPortForm.Set_OutputPort(ref UPORT);
                        ret = VisaMain.Write("PORT " + input + ",OFF");
                    }
                    else
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref UPORT);
                        // Dropping the leading comma leaves "PORT1,PORT3", so with input PORT2 the
                        // command becomes PORT PORT2,PORT1,PORT3.
                        UPORT = UPORT.Substring(1);
                        ret = VisaMain.Write("PORT " + input + "," + UPORT);
                    }
                }
                
                else if(p.SegPort.updateCounter == 0)    //Connect Case
                {
                    // On the first apply, the output routing is read back from the instrument and
                    // resent together with the chosen input.
                    VisaMain.GetPort(out portI, out portO, out port_temp);
                    // An empty port_temp means the numeric portO is used; for example, portO 5
                    // gives PORT <input>,PORT5.
                    if (port_temp == "")
                    {
                        // Get the Set Output Port (When only one port is allocated)
                        if (portO == 13)    //OFF case
                        {
                            ret = VisaMain.Write("PORT " + input + ",OFF");
                        }
                        else
                        {
                            ret = VisaMain.Write("PORT " + input + ",PORT" + portO);
                        }
                    }
                    else
                    {
                        // A non-empty port_temp is sent unchanged as the output part of the
                        // command.
                        ret = VisaMain.Write("PORT " + input + "," + port_temp);
                    }
                }

                else    //update nothing
                {
                    // Get_OutputPort returns the string the load branch stored, which begins with
                    // a comma. Substring(1) strips that comma, so the stored string must hold at
                    // least one character or Substring throws.
                    UPORT = null;
                    p.SegPort.OutputPortForm.Get_OutputPort(out UPORT);  //get UPORT String
                    UPORT = UPORT.Substring(1);
                    ret = VisaMain.Write("PORT " + input + "," + UPORT);
                }

                // Every branch above ends in one PORT write, and both State flags take its result.
                p.SegPort.InputPortState = ret;
                p.SegPort.OutputPortState = ret;

                if (!ret) goto END;
            }

            // The panel frequency is multiplied by 1,000,000 before sending, so 2110 becomes
            // 2110000000. GetFrequency returns the instrument's value without dividing it back.
            ret = VisaMain.Write("BATC:BAND:FREQ:CENT " + BandNo.ToString() + "," + (p.Frequency * 1000000.0).ToString());
            p.FrequencyState = ret;
            if (!ret) goto END;

            // Capture start and length, then the UWEM start and length, go out as plain values
            // without a Cmd helper.
            ret = VisaMain.Write("BATC:CAPT:TIME:STAR " + p.BatchAnaTimeStart.ToString());
            p.BatchAnaTimeStartState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write("BATC:CAPT:TIME:LENG " + p.BatchAnaTimeLength.ToString());
            p.BatchAnaTimeLengthState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write("BATC:CAPT:TIME:UWEM:STAR " + p.BatchAnaTimeUWEMissionsStart.ToString());
            p.BatchAnaTimeUWEMissionsStartState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write("BATC:CAPT:TIME:UWEM:LENG " + p.BatchAnaTimeUWEMissionsLength.ToString());
            p.BatchAnaTimeUWEMissionsLengthState = ret;
            if (!ret) goto END;

            // Trigger switch, source and edge are translated by their Cmd helpers, and the delay
            // value is sent after them.
            ret = VisaMain.Write(CmdTriggerSwitch(ExSpecificAnalysisControl.SelectedValue2Text(p.TriggerSwitch)));
            p.TriggerSwitchState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write(CmdTriggerSource(ExSpecificAnalysisControl.SelectedValue2Text(p.TriggerSource)));
            p.TriggerSourceState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write(CmdTriggerEdge(ExSpecificAnalysisControl.SelectedValue2Text(p.TriggerEdge)));
            p.TriggerEdgeState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write("TRIG:DEL " + p.TriggerDelay.ToString());
            p.TriggerDelayState = ret; 
            if (!ret) goto END;

            ret = VisaMain.Write("BATC:BAND:POW:RANG:ILEV " + BandNo.ToString() + "," + p.InputLevel.ToString());
            p.InputLevelState = ret;
            if (!ret) goto END;

            // The OBUE standard and additional standard are both set on band 0, before the
            // interfering mode.
            ret = VisaMain.Write(CmdBandObueStandard(ExSpecificAnalysisControl.SelectedValue2Text(p.BandObueStandard)));
            p.BandObueStandardState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write(CmdBandOBUEStandardAdditional(ExSpecificAnalysisControl.SelectedValue2Text(p.BandOBUEStandardAdditional)));
            p.BandOBUEStandardAdditionalState = ret;
            if (!ret) goto END;

            ret = VisaMain.Write(CmdBandInterferingMode(ExSpecificAnalysisControl.SelectedValue2Text(p.BandInterferingMode)));
            p.BandInterferingModeState = ret;
            if (!ret) goto END;

            // Both interfering frequency values are scaled by 1,000,000, like the centre
            // frequency. Their results are stored on p, but neither jumps to END, so the returned
            // ret reflects only the bandwidth write.
            ret = VisaMain.Write("BATC:BAND:INT:FREQ:OFFS " + BI.ToString() + "," + (p.BandInterferingFrequencyOffset * 1000000.0).ToString());
            p.BandInterferingFrequencyOffsetState = ret;

            ret = VisaMain.Write("BATC:BAND:INT:FREQ:BAND " + BI.ToString() + "," + (p.BandInterferingFrequencyBandwidth * 1000000.0).ToString());
            p.BandInterferingFrequencyBandwidthState = ret;

            // Reached early on any checked failure. ret is then false, and the State flags of the
            // steps not reached keep their old values.
            END:

            return ret;
        }

        /// <summary>
        /// Sends TRIG 1 only for the exact label On and TRIG 0 for any other text. As in every Cmd
        /// helper, s must not be null, because Equals is called on it.
        /// </summary>
        private static string CmdTriggerSwitch(string s)
        {
            string cmd = "TRIG ";
            if (s.Equals("On")) return cmd + "1";
            return cmd + "0";
        }

        /// <summary>
        /// Only Immediate selects IMM; every other label, including unknown ones, selects EXT.
        /// </summary>
        private static string CmdTriggerSource(string s)
        {
            string cmd = "TRIG:SOUR ";
            if (s.Equals("Immediate")) return cmd + "IMM";
            return cmd + "EXT";
        }

        /// <summary>
        /// Rise maps to POS and every other label to NEG. GetTriggerEdge maps POS back to Rise.
        /// </summary>
        private static string CmdTriggerEdge(string s)
        {
            string cmd = "TRIG:SLOP ";
            if (s.Equals("Rise")) return cmd + "POS";
            return cmd + "NEG";
        }

        /// <summary>
        /// Maps each listed standard label to its token for band 0. An unlisted label, such as the
        /// "Wide Area BS Category A &lt;1G" text that GetBandOBUEStandard returns, falls through to
        /// WIDE_A_U1G, so that label still round-trips.
        /// </summary>
        private static string CmdBandObueStandard(string s)
        {
            int BandNo = 0;
            string cmd = "BATC:BAND:OBUE:STAN " + BandNo.ToString() + ",";
            if (s.Equals("Wide Area BS Category A 1-3G")) return cmd + "WIDE_A_O1G_U3G";
            if (s.Equals("Wide Area BS Category A >3G")) return cmd + "WIDE_A_O3G";
            if (s.Equals("Wide Area BS Category B Option 1 <1G")) return cmd + "WIDE_B1_U1G";
            if (s.Equals("Wide Area BS Category B Option 1 1-3G")) return cmd + "WIDE_B1_O1G_U3G";
            if (s.Equals("Wide Area BS Category B Option 1 >3G")) return cmd + "WIDE_B1_O3G";
            if (s.Equals("Wide Area BS Category B Option 2")) return cmd + "WIDE_B2";
            if (s.Equals("Local Area BS <=3G")) return cmd + "LOCAL_U3G";
            if (s.Equals("Local Area BS >3G")) return cmd + "LOCAL_O3G";
            if (s.Equals("Home BS <=3G")) return cmd + "HOME_U3G";
            if (s.Equals("Home BS >3G")) return cmd + "HOME_O3G";
            if (s.Equals("Medium Range BS <=3G, 31 <P <=38dBm")) return cmd + "MEDIUM1_U3G";
            if (s.Equals("Medium Range BS >3G, 31 <P <=38dBm")) return cmd + "MEDIUM1_O3G";
            if (s.Equals("Medium Range BS <=3G, P <=31dBm")) return cmd + "MEDIUM2_U3G";
            if (s.Equals("Medium Range BS >3G, P <=31dBm")) return cmd + "MEDIUM2_O3G";
            return cmd + "WIDE_A_U1G";
        }

        /// <summary>
        /// Off and unknown labels both send OFF. The three band-group labels send 1, 2 or 3, which
        /// GetBandOBUEStandardAdditional decodes back.
        /// </summary>
        private static string CmdBandOBUEStandardAdditional(string s)
        {
            int BandNo = 0;
            string cmd = "BATC:BAND:OBUE:STAN:ADD " + BandNo.ToString() + ",";
            if (s.Equals("Off")) return cmd + "OFF";
            if (s.Equals("Band 5")) return cmd + "1";
            if (s.Equals("Band 2,4,10,23,25,35,36,41")) return cmd + "2";
            if (s.Equals("Band 12,13,14,17")) return cmd + "3";
            return cmd + "OFF";
        }

        /// <summary>
        /// Sends 1 for On and 0 for anything else, on band 0.
        /// </summary>
        private static string CmdBandInterferingMode(string s)
        {
            int BandNo = 0;
            string cmd = "BATC:BAND:INT:MODE " + BandNo.ToString() + ",";
            if (s.Equals("On")) return cmd + "1";
            return cmd + "0";
        }

        /// <summary>
        /// CmdModulationAnalysis, CmdObw, CmdAclr and CmdObue each turn On into 1 and any other
        /// text into 0 for their measurement switch. SetAllMeasItems sends them in that order.
        /// </summary>
        private static string CmdModulationAnalysis(string s)
        {
            string cmd = "BATC:EVM ";
            if (s.Equals("On")) return cmd + "1";
            return cmd + "0";
        }
        private static string CmdObw(string s)
        {
            string cmd = "BATC:OBW ";
            if (s.Equals("On")) return cmd + "1";
            return cmd + "0";
        }
        private static string CmdAclr(string s)
        {
            string cmd = "BATC:ACLR ";
            if (s.Equals("On")) return cmd + "1";
            return cmd + "0";
        }
        private static string CmdObue(string s)
        {
            string cmd = "BATC:OBUE ";
            if (s.Equals("On")) return cmd + "1";
            return cmd + "0";
        }

        /// <summary>
        /// Turns one count into up to two commands. A count of 1 turns averaging off and sends no
        /// count. Any other value turns averaging on and then sends the count; for example, 10
        /// gives BATC:AVER 1, then BATC:AVER:COUN 10. The count isn't sent if the first write
        /// fails.
        /// </summary>
        private static bool SndModulationAnalysisAvg(int cnt)
        {
            string cmda = "BATC:AVER ";
            string cmdc = "BATC:AVER:COUN ";

            string a = "";
            bool ret = true;

            // Zero and negative counts also take this branch and are sent as given.
            if (cnt != 1)
            {
                a = "1";
            }
            else
            {
                a = "0";
            }
            ret = VisaMain.Write(cmda + a);

            if (!ret) return ret;

            if (cnt != 1)
            {
                ret = VisaMain.Write(cmdc + cnt);
            }

            return ret;
        }


        /// <summary>
        /// Applies the same rule as SndModulationAnalysisAvg to the UWEM averaging commands; for
        /// example, a count of 1 sends only BATC:AVER:UWEM 0.
        /// </summary>
        private static bool SndObueAvg(int cnt)
        {
            string cmda = "BATC:AVER:UWEM ";
            string cmdc = "BATC:AVER:UWEM:COUN ";

            string a = "";
            bool ret = true;

            if (cnt != 1)
            {
                a = "1";
            }
            else
            {
                a = "0";
            }
            ret = VisaMain.Write(cmda + a);

            if (!ret) return ret;

            if (cnt != 1)
            {
                ret = VisaMain.Write(cmdc + cnt.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Sends the bandwidth label as its token: 1.4 becomes 1M4, and unknown labels become 5.
        /// GetBandwidth maps the same tokens back.
        /// </summary>
        private static string CmdCcBandwidth(int CcNo, string s)
        {
            string cmd = "BATC:CC:RAD:CBAN " + CcNo.ToString() + ",";
            if (s.Equals("20")) return cmd + "20";
            if (s.Equals("15")) return cmd + "15";
            if (s.Equals("10")) return cmd + "10";
            if (s.Equals("3")) return cmd + "3";
            if (s.Equals("1.4")) return cmd + "1M4";
            return cmd + "5";
        }

        /// <summary>
        /// Test model labels map to TM tokens. Any unlisted label, including Off, sends OFF.
        /// </summary>
        private static string CmdCcTestModel(int CcNo, string s)
        {
            string cmd = "BATC:CC:RAD:TMOD " + CcNo.ToString() + ",";
            if (s.Equals("E-TM1.1")) return cmd + "TM1_1";
            if (s.Equals("E-TM1.2")) return cmd + "TM1_2";
            if (s.Equals("E-TM2")) return cmd + "TM2";
            if (s.Equals("E-TM3.1")) return cmd + "TM3_1";
            if (s.Equals("E-TM3.2")) return cmd + "TM3_2";
            if (s.Equals("E-TM3.3")) return cmd + "TM3_3";
            return cmd + "OFF";
        }

        /// <summary>
        /// RS selects RS; every other label selects SS.
        /// </summary>
        private static string CmdCcSynchronizationMode(int CcNo, string s)
        {
            string cmd = "BATC:CC:RAD:SYNC:MODE " + CcNo.ToString() + ",";
            if (s.Equals("RS")) return cmd + "RS";
            return cmd + "SS";
        }

        /// <summary>
        /// Cell sends CELL; all other text sends AUTO.
        /// </summary>
        private static string CmdCcReferenceSignalMode(int CcNo, string s)
        {
            string cmd = "CALC:BATC:CC:RSIG:MODE " + CcNo.ToString() + ",";
            if (s.Equals("Cell")) return cmd + "CELL";
            return cmd + "AUTO";
        }

        /// <summary>
        /// Antenna counts 2 and 4 pass through; everything else, including 1, sends 1.
        /// </summary>
        private static string CmdCcReferenceSignalAntennaNumber(int CcNo, string s)
        {
            string cmd = "CALC:BATC:CC:ANT:NUMB " + CcNo.ToString() + ",";
            if (s.Equals("2")) return cmd + "2";
            if (s.Equals("4")) return cmd + "4";
            return cmd + "1";
        }

        /// <summary>
        /// The labels 16Qam and 64Qam become 16Q and 64Q, and anything unlisted sends AUTO.
        /// </summary>
        private static string CmdCcPDSCHModulationScheme(int CcNo, string s)
        {
            string cmd = "CALC:BATC:CC:PDSC:MOD " + CcNo.ToString() + ",";
            if (s.Equals("QPSK")) return cmd + "QPSK";
            if (s.Equals("16Qam")) return cmd + "16Q";
            if (s.Equals("64Qam")) return cmd + "64Q";
            return cmd + "AUTO";
        }

        /// <summary>
        /// Unlike the other switch helpers, this one defaults to on: only the exact text Off gives
        /// 0, so an unknown label sends 1. The caller supplies the full header, carrier number and
        /// comma.
        /// </summary>
        private static string CmdSwitchOnOff(string cmd, string s)
        {
            if (s.Equals("Off")) return cmd + "0";
            return cmd + "1";
        }

        /// <summary>
        /// Full and Easy map to FULL and EASY; all other labels map to AUTO.
        /// </summary>
        private static string CmdCcPDCCHMapping(int CcNo, string s)
        {
            string cmd = "CALC:BATC:CC:PDCC:MAPP " + CcNo.ToString() + ",";
            if (s.Equals("Full")) return cmd + "FULL";
            if (s.Equals("Easy")) return cmd + "EASY";
            return cmd + "AUTO";
        }

        /// <summary>
        /// Formats 1 to 3 pass through; anything else sends 0.
        /// </summary>
        private static string CmdCcPDCCHMappingFormat(int CcNo, string s)
        {
            string cmd = "CALC:BATC:CC:PDCC:MAPP:EASY:FORM " + CcNo.ToString() + ",";
            if (s.Equals("1")) return cmd + "1";
            if (s.Equals("2")) return cmd + "2";
            if (s.Equals("3")) return cmd + "3";
            return cmd + "0";
        }

        /// <summary>
        /// Ng 1/2, Ng 1 and Ng 2 map to R1BY2, R1 and R2. Any other label, including Ng 1/6, sends
        /// R1BY6.
        /// </summary>
        private static string CmdCcPHICHNG(int CcNo, string s)
        {
            string cmd = "CALC:BATC:CC:PHIC:NG " + CcNo.ToString() + ",";
            if (s.Equals("Ng 1/2")) return cmd + "R1BY2";
            if (s.Equals("Ng 1")) return cmd + "R1";
            if (s.Equals("Ng 2")) return cmd + "R2";
            return cmd + "R1BY6";
        }

        /// <summary>
        /// Extended sends EXT; other labels send NORM.
        /// </summary>
        private static string CmdCcPHICHDuration(int CcNo, string s)
        {
            string cmd = "CALC:BATC:CC:PHIC:DUR " + CcNo.ToString() + ",";
            if (s.Equals("Extended")) return cmd + "EXT";
            return cmd + "NORM";
        }

        /// <summary>
        /// Reads the same TRIG? setting as GetTriggerSwitch but labels it Free Run or External. A
        /// failed query and the reply 0 both give Free Run.
        /// </summary>
        public static string GetTrigger()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("TRIG?", out s);
            if (!ret) return "Free Run";
            if (s == "0") return "Free Run";
            return "External";
        }

        /// <summary>
        /// A failed query or the reply POS gives Rise; any other reply gives Fall.
        /// </summary>
        public static string GetTriggerEdge()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("TRIG:SLOP?", out s);
            if (!ret) return "Rise";
            if (s == "POS") return "Rise";
            return "Fall";
        }

        /// <summary>
        /// A failed query or the reply 0 gives Off; any other reply gives On, matching the labels
        /// CmdTriggerSwitch accepts.
        /// </summary>
        public static string GetTriggerSwitch()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("TRIG?", out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        /// <summary>
        /// A failed query or any reply other than IMM gives External.
        /// </summary>
        public static string GetTriggerSource()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("TRIG:SOUR?", out s);
            if (!ret) return "External";
            if (s == "IMM") return "Immediate";
            return "External";
        }

        /// <summary>
        /// The initial text of s is overwritten by the out parameter, so a failed query returns 0,
        /// not that text. The reply is parsed with the invariant culture and returned without
        /// dividing by 1,000,000, so it is not on the scale ApplySettings reads from p.Frequency.
        /// </summary>
        public static double GetFrequency()
        {
            bool ret = true;
            string s = "2110000000";
            int b = 0;
            ret = VisaMain.Query("BATC:BAND:FREQ:CENT? " + b.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The int getters below return 120 when the query fails and otherwise parse the reply with
        /// int.Parse, which throws FormatException if the reply isn't a plain integer.
        /// </summary>
        public static int GetStartingSubframeNumber()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:CAPT:TIME:STAR?", out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        /// <summary>
        /// Reads back the capture length that ApplySettings writes from BatchAnaTimeLength.
        /// </summary>
        public static int GetMeasurementInterval()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:CAPT:TIME:LENG?", out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        /// <summary>
        /// Reads back the UWEM start that ApplySettings writes from BatchAnaTimeUWEMissionsStart.
        /// </summary>
        public static int GetStartingOFDMSymbolNumber()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:CAPT:TIME:UWEM:STAR?", out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        /// <summary>
        /// Reads back the UWEM length that ApplySettings writes from BatchAnaTimeUWEMissionsLength.
        /// </summary>
        public static int GetMeasurementIntervalforUE()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:CAPT:TIME:UWEM:LENG?", out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        /// <summary>
        /// Falls back to 0.012 on failure. Otherwise it parses with the invariant culture, so a
        /// reply such as 0.5 reads the same under any system locale.
        /// </summary>
        public static double GetTriggerDelay()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("TRIG:DEL?", out s);
            if (!ret) return 0.012;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Band 0 is fixed in the command text, not taken as a parameter.
        /// </summary>
        public static double GetInputLevel()
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:BAND:POW:RANG:ILEV? 0", out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Maps each standard token back to the label CmdBandObueStandard sends it from. A failed
        /// query and any unknown token, WIDE_A_U1G among them, give the Category A &lt;1G label.
        /// </summary>
        public static string GetBandOBUEStandard(int BandNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:BAND:OBUE:STAN? " + BandNo.ToString(), out s);
            if (!ret) return "Wide Area BS Category A <1G";
            if (s == "WIDE_A_O1G_U3G") return "Wide Area BS Category A 1-3G";
            if (s == "WIDE_A_O3G") return "Wide Area BS Category A >3G";
            if (s == "WIDE_B1_U1G") return "Wide Area BS Category B Option 1 <1G";
            if (s == "WIDE_B1_O1G_U3G") return "Wide Area BS Category B Option 1 1-3G";
            if (s == "WIDE_B1_O3G") return "Wide Area BS Category B Option 1 >3G";
            if (s == "WIDE_B2") return "Wide Area BS Category B Option 2";
            if (s == "LOCAL_U3G") return "Local Area BS <=3G";
            if (s == "LOCAL_O3G") return "Local Area BS >3G";
            if (s == "HOME_U3G") return "Home BS <=3G";
            if (s == "HOME_O3G") return "Home BS >3G";
            if (s == "MEDIUM1_U3G") return "Medium Range BS <=3G, 31 <P <=38dBm";
            if (s == "MEDIUM1_O3G") return "Medium Range BS >3G, 31 <P <=38dBm";
            if (s == "MEDIUM2_U3G") return "Medium Range BS <=3G, P <=31dBm";
            if (s == "MEDIUM2_O3G") return "Medium Range BS >3G, P <=31dBm";
            return "Wide Area BS Category A <1G";
        }

        /// <summary>
        /// A failed query, OFF and unknown replies all give Off.
        /// </summary>
        public static string GetBandOBUEStandardAdditional(int BandNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:BAND:OBUE:STAN:ADD? " + BandNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "OFF") return "Off";
            if (s == "1") return "Band 5";
            if (s == "2") return "Band 2,4,10,23,25,35,36,41";
            if (s == "3") return "Band 12,13,14,17";
            return "Off";
        }

        /// <summary>
        /// Only the reply 0 reads as Off; a failed query is also Off.
        /// </summary>
        public static string GetBandInterferingMode(int BandNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:BAND:INT:MODE? " + BandNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        /// <summary>
        /// Returned as received, without undoing the 1,000,000 factor ApplySettings applies to the
        /// offset; a failed query gives 0.
        /// </summary>
        public static double GetBandInterferingFrequencyOffset(int BandNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:BAND:INT:FREQ:OFFS? " + BandNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A failed query gives 5. Otherwise the reply is returned unscaled, like the offset.
        /// </summary>
        public static double GetBandInterferingFrequencyBandwidth(int BandNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:BAND:INT:FREQ:BAND? " + BandNo.ToString(), out s);
            if (!ret) return 5;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 1M4 comes back as 1.4. A failed query and unknown tokens give 5, the same fallback
        /// CmdCcBandwidth uses.
        /// </summary>
        public static string GetBandwidth(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:CC:RAD:CBAN? " + CcNo.ToString(), out s);
            if (!ret) return "5";
            if (s == "20") return "20";
            if (s == "15") return "15";
            if (s == "10") return "10";
            if (s == "3") return "3";
            if (s == "1M4") return "1.4";
            return "5";
        }

        /// <summary>
        /// A failed query and unknown tokens give Off, the label that makes
        /// ApplySettingsComponentCarrier send the detailed carrier settings.
        /// </summary>
        public static string GetTestModel(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:CC:RAD:TMOD? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "TM1_1") return "E-TM1.1";
            if (s == "TM1_2") return "E-TM1.2";
            if (s == "TM2") return "E-TM2";
            if (s == "TM3_1") return "E-TM3.1";
            if (s == "TM3_2") return "E-TM3.2";
            if (s == "TM3_3") return "E-TM3.3";
            return "Off";
        }

        /// <summary>
        /// A failed query or any reply other than RS gives SS.
        /// </summary>
        public static string GetSynchronizationMode(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("BATC:CC:RAD:SYNC:MODE? " + CcNo.ToString(), out s);
            if (!ret) return "SS";
            if (s == "RS") return "RS";
            return "SS";
        }

        /// <summary>
        /// Only CELL maps to Cell; a failed query or any other reply gives Auto.
        /// </summary>
        public static string GetReferenceSignalMode(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:RSIG:MODE? " + CcNo.ToString(), out s);
            if (!ret) return "Auto";
            if (s == "CELL") return "Cell";
            return "Auto";
        }

        /// <summary>
        /// The cell ID is one of the two values ApplySettingsComponentCarrierFree writes on every
        /// path; 120 on failure.
        /// </summary>
        public static int GetReferenceSignalCellID(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:RSIG:CELL? " + CcNo.ToString(), out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        /// <summary>
        /// This and the other boosting getters return 0 on failure and parse the reply with the
        /// invariant culture.
        /// </summary>
        public static double GetReferenceSignalBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:RSIG:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 2 and 4 pass through; a failed query or any other reply gives 1.
        /// </summary>
        public static string GetReferenceSignalAntennaNumber(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:ANT:NUMB? " + CcNo.ToString(), out s);
            if (!ret) return "1";
            if (s == "2") return "2";
            if (s == "4") return "4";
            return "1";
        }

        public static int GetReferenceSignalAntennaPort(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:APOR? " + CcNo.ToString(), out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        /// <summary>
        /// 16Q and 64Q map to the 16Qam and 64Qam labels. Unknown replies give Auto, and
        /// CmdCcPDSCHModulationScheme sends AUTO for any unlisted label.
        /// </summary>
        public static string GetPDSCHModulationScheme(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDSC:MOD? " + CcNo.ToString(), out s);
            if (!ret) return "AUTO";
            if (s == "QPSK") return "QPSK";
            if (s == "16Q") return "16Qam";
            if (s == "64Q") return "64Qam";
            return "Auto";
        }

        /// <summary>
        /// Returns the reply text without any mapping, or OFF when the query fails.
        /// </summary>
        public static string GetPBCHAndSynchronizationSignalPresence(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PBCH:PRES? " + CcNo.ToString(), out s);
            if (!ret) return "OFF";
            return s;
        }

        /// <summary>
        /// This and the other channel presence getters (PBCH, PSS, SSS, PDCCH, PCFICH, PHICH) read
        /// only the reply 0 as Off and give On when the query fails. This matches CmdSwitchOnOff,
        /// which sends 1 for anything but Off.
        /// </summary>
        public static string GetBatchChannelEstimation(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:CHAN:EST? " + CcNo.ToString(), out s);
            if (!ret) return "On";
            if (s == "0") return "Off";
            return "On";
        }

        public static string GetPBCH(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PBCH? " + CcNo.ToString(), out s);
            if (!ret) return "On";
            if (s == "0") return "Off";
            return "On";
        }

        /// <summary>
        /// The power-auto getters, unlike the presence getters, give Off when the query fails;
        /// otherwise only the reply 0 reads as Off.
        /// </summary>
        public static string GetPBCHPowerAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PBCH:POW:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        public static double GetPBCHPowerBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PBCH:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public static string GetPrimarySynchronizationSignal(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PSS? " + CcNo.ToString(), out s);
            if (!ret) return "On";
            if (s == "0") return "Off";
            return "On";
        }

        public static string GetPrimarySynchronizationSignalPowerAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PSS:POW:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        public static double GetPrimarySynchronizationSignalBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PSS:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public static string GetSecondarySynchronizationSignal(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:SSS? " + CcNo.ToString(), out s);
            if (!ret) return "On";
            if (s == "0") return "Off";
            return "On";
        }

        public static string GetSecondarySynchronizationSignalPowerAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:SSS:POW:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        public static double GetSecondarySynchronizationSignalBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:SSS:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public static string GetPDCCH(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC? " + CcNo.ToString(), out s);
            if (!ret) return "On";
            if (s == "0") return "Off";
            return "On";
        }

        public static string GetPDCCHPowerAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC:POW:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        public static double GetPDCCHPowerBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Symbol auto follows the power-auto pattern: Off on a failed query, and Off for the reply
        /// 0.
        /// </summary>
        public static string GetPDCCHSymbolAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC:SYMB:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        /// <summary>
        /// The symbol number is the second value ApplySettingsComponentCarrierFree writes; 120 on
        /// failure.
        /// </summary>
        public static int GetPDCCHSymbolNumber(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC:SYMB:NUMB? " + CcNo.ToString(), out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        /// <summary>
        /// FULL and EASY map to Full and Easy; a failed query or any other reply gives Auto.
        /// </summary>
        public static string GetPDCCHMapping(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC:MAPP? " + CcNo.ToString(), out s);
            if (!ret) return "Auto";
            if (s == "FULL") return "Full";
            if (s == "EASY") return "Easy";
            return "Auto";
        }

        /// <summary>
        /// Formats 1 to 3 pass through; a failed query or any other reply gives 0.
        /// </summary>
        public static string GetPDCCHMappingFormat(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC:MAPP:EASY:FORM? " + CcNo.ToString(), out s);
            if (!ret) return "0";
            if (s == "1") return "1";
            if (s == "2") return "2";
            if (s == "3") return "3";
            return "0";
        }

        /// <summary>
        /// Reads the easy mapping number that the detailed carrier block sends; 120 on failure.
        /// </summary>
        public static int GetPDCCHMappingNumber(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDCC:MAPP:EASY:NUMB? " + CcNo.ToString(), out s);
            if (!ret) return 120;
            return int.Parse(s);
        }

        public static string GetPCFICH(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PCF? " + CcNo.ToString(), out s);
            if (!ret) return "On";
            if (s == "0") return "Off";
            return "On";
        }

        public static string GetPCFICHPowerAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PCF:POW:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        public static double GetPCFICHBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PCF:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public static string GetPHICH(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PHIC? " + CcNo.ToString(), out s);
            if (!ret) return "On";
            if (s == "0") return "Off";
            return "On";
        }

        public static string GetPHICHPowerAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PHIC:POW:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        public static double GetPHICHBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PHIC:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// R1BY2, R1 and R2 map to their Ng labels. A failed query and other replies, R1BY6 among
        /// them, give Ng 1/6.
        /// </summary>
        public static string GetPHICHNG(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PHIC:NG? " + CcNo.ToString(), out s);
            if (!ret) return "Ng 1/6";
            if (s == "R1BY2") return "Ng 1/2";
            if (s == "R1") return "Ng 1";
            if (s == "R2") return "Ng 2";
            return "Ng 1/6";
        }

        /// <summary>
        /// EXT is Extended; a failed query or anything else is Normal.
        /// </summary>
        public static string GetPHICHDuration(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PHIC:DUR? " + CcNo.ToString(), out s);
            if (!ret) return "Normal";
            if (s == "EXT") return "Extended";
            return "Normal";
        }

        public static string GetPDSCHPowerAuto(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDSC:POW:AUTO? " + CcNo.ToString(), out s);
            if (!ret) return "Off";
            if (s == "0") return "Off";
            return "On";
        }

        public static double GetPDSCHBoosting(int CcNo)
        {
            bool ret = true;
            string s = "";
            ret = VisaMain.Query("CALC:BATC:CC:PDSC:POW:BOOS? " + CcNo.ToString(), out s);
            if (!ret) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        // set measurement items
        public static bool SetAllMeasItems(SegmentMeasurement p, string s1, int n1, string s2, int n2, string s3, int n3, string s4, int n4)
        {
            // Sends the four measurement switches from s1 to s4 in order, then modulation-analysis
            // averaging from n1 and UWEM averaging from n4. Each step stores its result on its
            // State property of p, and the method returns false at the first failure. Both the
            // OBUE switch and the UWEM averaging store into BUweCountState.
            bool ret = true;

            ret = VisaMain.Write(CmdModulationAnalysis(s1));
            p.BMAEnableState = ret;
            if (p.BMAEnableState != true) return p.BMAEnableState;

            ret = VisaMain.Write(CmdObw(s2));
            p.BOBWEnableState = ret;
            if (p.BOBWEnableState != true) return p.BOBWEnableState;

            ret = VisaMain.Write(CmdAclr(s3));
            p.BAclrEnableState = ret;
            if (p.BAclrEnableState != true) return p.BAclrEnableState;

            ret = VisaMain.Write(CmdObue(s4));
            p.BUweCountState = ret;
            if (p.BUweCountState != true) return p.BUweCountState;

            //count
            ret = SndModulationAnalysisAvg(ExObject.ToInt(n1));
            p.BatchStorageCountState = ret;
            if (p.BatchStorageCountState != true) return p.BatchStorageCountState;

            ret = SndObueAvg(ExObject.ToInt(n4));
            p.BUweCountState = ret;
            if (p.BUweCountState != true) return p.BUweCountState;


            return ret;
        }

        // get settings from ME7873xA
        // return : Visa query result
        // ref : settings
        public static bool GetAllMeasItems(ref OnOffSelector s1, ref int n1, ref OnOffSelector s2, ref int n2, ref OnOffSelector s3, ref int n3, ref OnOffSelector s4, ref int n4)
        {
            // Writes INST:SYST 3GLTE_DL before any query, then reads the four switches and the two
            // averaging settings. Any failed command returns false at once, so ref values not yet
            // reached keep whatever the caller passed in.
            bool ret = true;
            ret = VisaMain.Write("INST:SYST 3GLTE_DL");
            if (!ret) return ret;
            string str;

            ret = VisaMain.Query("BATC:EVM?", out str);
            if (!ret) return ret;
            // Replies are trimmed before comparing, so a 1 with surrounding whitespace still reads
            // as On; any other reply is Off.
            s1 = (str.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            ret = VisaMain.Query("BATC:OBW?", out str);
            if (!ret) return ret;
            s2 = (str.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            ret = VisaMain.Query("BATC:ACLR?", out str);
            if (!ret) return ret;
            s3 = (str.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            ret = VisaMain.Query("BATC:OBUE?", out str);
            if (!ret) return ret;
            s4 = (str.Trim() == "1" ? OnOffSelector.On : OnOffSelector.Off);

            //add average settings
            ret = VisaMain.Query("BATC:AVER?", out str);
            if (!ret) return ret;
            // When averaging is off, the count is reported as 1, which SndModulationAnalysisAvg
            // turns back into BATC:AVER 0. When it is on, the stored count is queried. int.Parse
            // throws FormatException on a non-integer reply.
            if (int.Parse(str) == 1)
            {
                ret = VisaMain.Query("BATC:AVER:COUN?", out str);
                if (!ret) return ret;
                n1 = int.Parse(str);
            }
            else
            {
                n1 = 1;
            }

            // On every path that gets this far, n2 and n3 are set to 0.
            n2 = 0;
            n3 = 0;


            ret = VisaMain.Query("BATC:AVER:UWEM?", out str);
            if (!ret) return ret;
            // UWEM averaging follows the same rule: off gives n4 = 1, on reads the stored count.
            if (int.Parse(str) == 1)
            {
                ret = VisaMain.Query("BATC:AVER:UWEM:COUN?", out str);
                if (!ret) return ret;
                n4 = int.Parse(str);
            }
            else
            {
                n4 = 1;
            }
            // With VisaMain.IsDebugConnect set, the queried values are replaced by all switches
            // On, n1 = 11 and n4 = 14. This only happens after every query has succeeded.
            if (VisaMain.IsDebugConnect)
            {
                s1 = OnOffSelector.On;
                s2 = OnOffSelector.On;
                s3 = OnOffSelector.On;
                s4 = OnOffSelector.On;
                n1 = 11;
                n4 = 14;
            }

            return ret;
        }

        /// <summary>
        /// Fetches result types 1, 2, 6 and 7, in that order, as strings and passes them with a
        /// final 0 to the MeasurementResult constructor. Any failed fetch returns a
        /// MeasurementResult from the parameterless constructor, and the strings already read are
        /// dropped.
        /// </summary>
        public static MeasurementResult GetAllMeasurementResult()
        {
            string strModulationAnalysisResult;
            bool ret = VisaMain.Query("FETC:BATC? 1", out strModulationAnalysisResult);
            if (!ret) return new MeasurementResult();
            // Under IsDebugConnect, each reply is replaced by a fixed literal of comma-separated
            // values after its query has succeeded, so parsing gets the same text every time.
            if (VisaMain.IsDebugConnect) strModulationAnalysisResult = "1,2.1,3.2," +
                "4.01,5.02,6,7,8,9.01,10.02,11.03,12.01,13.02,14.03,15.01,16.02,17.01,18.02,19.01,20.02,21.000001,22.000002," +
                "3,4,5,6,7,8,9,30," +
                "1,2,3,4,5,6,7,8,9,40," +
                "1,2,3,4,5,6,7,8,9,50," +
                "1,2,3,4,5,6,7,8,9,60," +
                "1,2,3,4,5,6,7,8,9,70," +
                "1,2,3,4,5,6,7,8,9,80," +
                "1,2,3,4,5,6,7,8,9,90," +
                "1,2,3,4,95.1,96.2,97.3,8,9,100," +
                "1,2,3,4,5,6,7,8,9,110," +
                "1,2,3,4,5,6,7,8,9,120," +
                "1,2,3,4,5,6,7,8,9,130," +
                "1,2,3,4,5,6,7,8,9,140," +
                "1,2,3,4,5,6,7,8,9,150," +
                "1,2,3,4,5,6,7,8,9,160," +
                "1,2,3,4,5,6,7,8,9,70," +
                "1,2,3,174,5,6,7,8,9,180";

            string strOccupiedBandwidthResult;
            ret = VisaMain.Query("FETC:BATC? 2", out strOccupiedBandwidthResult);
            if (!ret) return new MeasurementResult();
            // The fixed OBW text ends in PASS. The ACLR and OBUE texts below put a PASS after
            // every three numbers and end with a trailing comma.
            if (VisaMain.IsDebugConnect) strOccupiedBandwidthResult = "0,1,0,1,2,3,4,5,6,7,0,1,2,0,1,0,1,2,3,4,5,6,7,0,1,2,0,1,0,1,2,3,4,5,6,7,0,1,2,0,1,2,3,4,PASS";

            string strAclrMeasurementResult;
            ret = VisaMain.Query("FETC:BATC? 6", out strAclrMeasurementResult);
            if (!ret) return new MeasurementResult();
            if (VisaMain.IsDebugConnect) strAclrMeasurementResult = "1,2,3,PASS,4,5,6,PASS,11,12,13,PASS,14,15,16,PASS,21,22,23,PASS,24,25,26,PASS,31,32,33,PASS,34,35,36,PASS,41,42,43,PASS,44,45,46,PASS,51,52,53,PASS,54,55,56,PASS,61,62,63,PASS,64,65,66,PASS,";

            string strObueResult;
            ret = VisaMain.Query("FETC:BATC? 7", out strObueResult);
            if (!ret) return new MeasurementResult();
            if (VisaMain.IsDebugConnect) strObueResult = "1.1,2.2,3.3,PASS,4.4,5.5,6.6,PASS,";

            // The arguments follow the fetch order: modulation analysis, OBW, ACLR, OBUE, then 0.
            return new MeasurementResult(strModulationAnalysisResult, strOccupiedBandwidthResult, strAclrMeasurementResult, strObueResult, 0);
        }
    }
}
