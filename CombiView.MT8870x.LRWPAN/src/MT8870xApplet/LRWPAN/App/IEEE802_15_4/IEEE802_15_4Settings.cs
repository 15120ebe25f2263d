/*
 * Stores and restores the IEEE 802.15.4 measurement panel's settings as an XML file. Save reads
 * each control of a PanelIEEE802_15_4 into a fresh instance, adds the VSG settings, and writes the
 * file. Load reads such a file back and pushes the values into the panel in a fixed order, since
 * some lists are rebuilt before their saved choice is selected. Port fields are handled per model
 * number, and on MU887002A the output port string can hold one port, "OFF", or a comma-separated
 * broadcast list. List settings are kept as display text, so a saved value restores only if the
 * panel's list still offers that text.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using LRWPAN = Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    /// <summary>
    /// Public fields are the XML-serialized state; they are filled by Save and read by Load, and
    /// the inherited VSG part is handled by ReadVsgSettings and FillVsgSettings.
    /// </summary>
    public class IEEE802_15_4Settings : Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.Config.LRWPANSettings
    {
        /// <summary>
        /// Fixed file name for this settings type.
        /// </summary>
        public const string Filename = "IEEE802_15_4 Settings.xml";

        /// <summary>
        /// Stays null in a saved file when the panel's model number matches none of the three
        /// models handled below.
        /// </summary>
        public string LPInputPort;
        public string LPOutputPort;

        public string Standard;
        public string PHY;
        public string Band;
        public string Modulation;
        public string ChipRate;
        public string BitRate;
        public string Filter;
        public double Frequency;
        public string SignalFormat;
        public string TriggerSrc;

        public double InputLevel_dBm;
        public double InputLevel_mW;
        public double TriggerLevel;

        public string SyncMode;
        public int MeasOffset_symbol;
        public int MeasOffset_chip;
        public int MeasInterval_symbol;
        public int MeasInterval_chip;

        public double BurstInterval_symbol;
        public double BurstInterval_ms;
        public double CaptureInterval;

        public int StorageCount;

        public string EvmCalculationReference;

        public string PsdMaskType;
        public double PsdMaskLimitAbs;
        public double PsdMaskLimitRel;

        /// <summary>
        /// On/off states of the individual result views, copied as-is to and from SegMeasurement.
        /// </summary>
        public OnOffSelector BNumericEnable;
        public OnOffSelector BSymbolRateError;
        public OnOffSelector BPsdMaskEnable;
        public OnOffSelector BConstellationEnable;
        public OnOffSelector BPowerVsTimeEnable;
        public OnOffSelector BDetectedDataEnable;
        public OnOffSelector BPowerMonitorEnable;

        /// <summary>
        /// Builds a settings object from the panel's current state and writes it to filename; the
        /// panel is only read.
        /// </summary>
        public static void Save(PanelIEEE802_15_4 p, string filename)
        {
            IEEE802_15_4Settings settings = new IEEE802_15_4Settings();

            // Models MU887000A and MU887001A use SegPort00 and store the selected names directly,
            // while MU887002A uses SegPort and needs its output string converted.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                settings.LPInputPort = p.SegPort00.InputPort.SelectedName();        // PORT1/2
                settings.LPOutputPort = p.SegPort00.OutputPort.SelectedName();      // PORT1/2/ON/OFF
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                settings.LPInputPort = p.SegPort.InputPort.SelectedName();          // PORT1-12

                // The output port is stored as "OFF", as the broadcast list from the output port
                // form, or as "PORTn" made from the "Port n" display text, for example "Port 7"
                // becomes "PORT7".
                if (p.SegPort.OutputPort == "Off")
                {
                    settings.LPOutputPort = "OFF";  // Off
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    p.SegPort.OutputPortForm.Get_OutputPort(out settings.LPOutputPort);
                    // Drops the first character of the string returned by Get_OutputPort before
                    // storing it.
                    settings.LPOutputPort = settings.LPOutputPort.Substring(1);         // BPORT1-12
                }
                else
                {
                    settings.LPOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");  // Port 1-12
                }
            }

            // List values are stored as their display text so Load can select them again with
            // SelectItemByDisplayText.
            settings.Standard = p.Standard.SelectedValue2Text();
            settings.PHY = p.PHY.SelectedValue2Text();                  // O-QPSK, BPSK, ASK, GFSK
            settings.Band = p.Band.SelectedValue2Text();                // 780 MHz to 2450 MHz
            settings.Modulation = p.Modulation.SelectedValue2Text();    // BPSK/ASK/O-QPSK
            settings.ChipRate = p.ChipRate.SelectedValue2Text();        // 300 kcps, 400 kcps, 600 kcps, 2000 kcps
            settings.BitRate = p.BitRate.SelectedValue2Text();          // 20 kb/s, 40 kb/s, 100 kb/s, 250 kb/s
            settings.Filter = p.Filter.SelectedValue2Text();            // ON, OFF
            settings.Frequency = p.Frequency;
            settings.SignalFormat = p.SignalFormat.SelectedValue2Text();    //Scroll, Single

            settings.TriggerSrc = p.TriggerSource.SelectedValue2Text();     // Signal, MTrg In, IF Power, LA

            settings.InputLevel_dBm = p.InputLevel_dBm;
            settings.InputLevel_mW = p.InputLevel_mW;
            settings.TriggerLevel = p.TriggerLevel;

            settings.SyncMode = p.SyncMode.SelectedValue2Text();    // Preamble, SFD, SHR

            settings.MeasOffset_symbol = p.MeasOffset_symbol;
            settings.MeasOffset_chip = p.MeasOffset_chip;
            settings.MeasInterval_symbol = p.MeasInterval_symbol;
            settings.MeasInterval_chip = p.MeasInterval_chip;
            settings.BurstInterval_symbol = p.BurstInterval_symbol;
            settings.BurstInterval_ms = p.BurstInterval_ms;
            settings.CaptureInterval = p.CaptureTime;

            settings.StorageCount = p.StorageCount;

            // The EVM calculation reference is stored only when the panel supports that function;
            // otherwise the field stays null.
            if (p.CheckFunctionSupport(PanelIEEE802_15_4.eSupportFuntion.SUP_FUNC_EVM_CALC_REF)) //131229 EVM Calculation Reference Enable
                settings.EvmCalculationReference = p.EvmCalculationReference.SelectedValue2Text();//131229 EVM Calculation Reference Enable

            settings.PsdMaskType = p.SegMeasSettings.PsdMaskType.SelectedValue2Text();      // RelativeISBW, Allocated, Absolute
            settings.PsdMaskLimitAbs = p.SegMeasSettings.PsdMaskLimitAbs;
            settings.PsdMaskLimitRel = p.SegMeasSettings.PsdMaskLimitRel;

            // Copies the VSG settings from SegVsgBs into the inherited part of this object.
            settings.ReadVsgSettings(p.SegVsgBs);

            settings.BNumericEnable = p.SegMeasurement.BModAnaEnable;
            settings.BSymbolRateError = p.SegMeasurement.BSymbolRateEnable;
            settings.BPsdMaskEnable = p.SegMeasurement.BPsdMaskEnable;
            settings.BConstellationEnable = p.SegMeasurement.BConstellationEnable;
            settings.BPowerVsTimeEnable = p.SegMeasurement.BPowerVsTimeEnable;
            settings.BDetectedDataEnable = p.SegMeasurement.BDetectedDataEnable;
            settings.BPowerMonitorEnable = p.SegMeasurement.BPowerMonitorEnable;

            settings.SaveFile(filename);
        }

        /// <summary>
        /// Reads filename and applies its values to the panel; if the file yields no settings
        /// object, the panel is left unchanged.
        /// </summary>
        public static void Load(string filename, PanelIEEE802_15_4 p)
        {
            IEEE802_15_4Settings settings = CvXmlSerializer.ReadFile<IEEE802_15_4Settings>(filename);
            if (settings == null)
            {
                return;
            }

            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                p.SegPort00.InputPort.SelectItemByValue(settings.LPInputPort);      // PORT1/2
                p.SegPort00.OutputPort.SelectItemByValue(settings.LPOutputPort);    // PORT1/2/ON/OFF
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both load flags on SegPort are set before any port is changed, so SegPort can
                // tell the following changes come from a load.
                p.SegPort.IsLoadClicked_apply = true; // isLoadClicked를 Apply전까지 변경하지 말 것 // For 10158
                p.SegPort.IsLoadClicked_update = true;

                p.SegPort.InputPort.SelectItemByValue(settings.LPInputPort);        // PORT1-12

                // One entry means a single port or OFF, and more than one means broadcast; for
                // example "PORT3,PORT7" splits into two entries and sets port3 and port7.
                String[] bcPorts = settings.LPOutputPort.Split(',');

                // Every port flag is cleared first so only the ports named in the file end up set.
                p.SegPort.port1 = p.SegPort.port2 = p.SegPort.port3 = p.SegPort.port4 = p.SegPort.port5 = p.SegPort.port6 = p.SegPort.port7 =
                    p.SegPort.port8 = p.SegPort.port9 = p.SegPort.port10 = p.SegPort.port11 = p.SegPort.port12 = false;

                if (bcPorts.Length == 1)
                {
                    if (settings.LPOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off"); // Off
                    }
                    else
                    {
                        // Handles a value stored in the "Port n" display form: it is applied
                        // as-is, then changed to "PORTn" so the conversion below and the switch
                        // both match.
                        if (settings.LPOutputPort.Contains("Port "))    // For 10081
                        {
                            p.SegPort.SetOutputPort(settings.LPOutputPort);
                            settings.LPOutputPort = settings.LPOutputPort.Replace("Port ", "PORT");
                        }

                        // Converts "PORTn" back to the display form, for example "PORT5" becomes
                        // "Port 5".
                        p.SegPort.SetOutputPort(settings.LPOutputPort.Replace("PORT", "Port "));    // PORT1-12
                    }

                    // Sets the flag of the single selected port; "OFF" does not match any case, so
                    // no flag is set.
                    switch (settings.LPOutputPort)
                    {
                        case "PORT1": p.SegPort.port1 = true; break;
                        case "PORT2": p.SegPort.port2 = true; break;
                        case "PORT3": p.SegPort.port3 = true; break;
                        case "PORT4": p.SegPort.port4 = true; break;
                        case "PORT5": p.SegPort.port5 = true; break;
                        case "PORT6": p.SegPort.port6 = true; break;
                        case "PORT7": p.SegPort.port7 = true; break;
                        case "PORT8": p.SegPort.port8 = true; break;
                        case "PORT9": p.SegPort.port9 = true; break;
                        case "PORT10": p.SegPort.port10 = true; break;
                        case "PORT11": p.SegPort.port11 = true; break;
                        case "PORT12": p.SegPort.port12 = true; break;
                        case "Off": default: break;
                    }
                }
                else
                {
                    p.SegPort.SetOutputPort("Broadcast");

                    // Entries that are not "PORT1" to "PORT12" are ignored.
                    foreach (String bcStr in bcPorts)
                    {
                        switch (bcStr)
                        {
                            case "PORT1": p.SegPort.port1 = true; break;
                            case "PORT2": p.SegPort.port2 = true; break;
                            case "PORT3": p.SegPort.port3 = true; break;
                            case "PORT4": p.SegPort.port4 = true; break;
                            case "PORT5": p.SegPort.port5 = true; break;
                            case "PORT6": p.SegPort.port6 = true; break;
                            case "PORT7": p.SegPort.port7 = true; break;
                            case "PORT8": p.SegPort.port8 = true; break;
                            case "PORT9": p.SegPort.port9 = true; break;
                            case "PORT10": p.SegPort.port10 = true; break;
                            case "PORT11": p.SegPort.port11 = true; break;
                            case "PORT12": p.SegPort.port12 = true; break;
                        }
                    }
                }
            }
               
            // The signal settings are applied before the trigger and sync lists are rebuilt below.
            p.Standard.SelectItemByDisplayText(settings.Standard);

            p.PHY.SelectItemByDisplayText(settings.PHY);                // O-QPSK, BPSK, ASK, GFSK

            p.Band.SelectItemByDisplayText(settings.Band);              // 780 MHz to 2450 MHz
            p.Modulation.SelectItemByDisplayText(settings.Modulation);  // BPSK/ASK/O-QPSK
            p.ChipRate.SelectItemByDisplayText(settings.ChipRate);      // 300 kcps, 400 kcps, 600 kcps, 2000 kcps
            p.BitRate.SelectItemByDisplayText(settings.BitRate);        // 20 kb/s, 40 kb/s, 100 kb/s, 250 kb/s
            p.Filter.SelectItemByDisplayText(settings.Filter);          // ON, OFF
            p.Frequency = settings.Frequency;
            p.SignalFormat.SelectItemByDisplayText(settings.SignalFormat);  //Scroll, Single

            // The trigger source and sync mode lists are rebuilt, with false passed to both,
            // before the saved choices are selected from them.
            p.RemakeTriggerSource(false);
            p.RemakeSyncMode(false);

            p.TriggerSource.SelectItemByDisplayText(settings.TriggerSrc);   // Signal, MTrg In, IF Power, LA

            // Both the dBm and the mW input levels are restored from the file, dBm first.
            p.InputLevel_dBm = settings.InputLevel_dBm;
            p.InputLevel_mW = settings.InputLevel_mW;

            p.TriggerLevel = settings.TriggerLevel;

            p.SyncMode.SelectItemByDisplayText(settings.SyncMode);  // Preamble, SFD, SHR

            p.MeasOffset_symbol = settings.MeasOffset_symbol;
            p.MeasOffset_chip = settings.MeasOffset_chip;
            p.MeasInterval_symbol = settings.MeasInterval_symbol;
            p.MeasInterval_chip = settings.MeasInterval_chip;

            p.BurstInterval_symbol = settings.BurstInterval_symbol;
            p.BurstInterval_ms = settings.BurstInterval_ms;
            p.CaptureTime = settings.CaptureInterval;

            p.StorageCount = settings.StorageCount;

            // The EVM reference is restored only if this panel supports it, as in Save.
            if (p.CheckFunctionSupport(PanelIEEE802_15_4.eSupportFuntion.SUP_FUNC_EVM_CALC_REF))    //131229 EVM Calculation Reference Enable
                p.EvmCalculationReference.SelectItemByDisplayText(settings.EvmCalculationReference);//131229 EVM Calculation Reference Enable

            // The mask pattern is reset for the loaded band before the mask type and limits are
            // applied.
            p.SegMeasSettings.ResettingMaskPattern(settings.Band);
            p.SegMeasSettings.PsdMaskType.SelectItemByDisplayText(settings.PsdMaskType);    // RelativeISBW, Allocated, Absolute
            p.SegMeasSettings.PsdMaskLimitAbs = settings.PsdMaskLimitAbs;
            p.SegMeasSettings.PsdMaskLimitRel = settings.PsdMaskLimitRel;

            // Writes the inherited VSG settings into SegVsgBs.
            settings.FillVsgSettings(p.SegVsgBs);

            // Copies the VSG frequency and level just restored into the static values of
            // frmPacketTransmitter, so they follow the loaded file.
            frmPacketTransmitter.FormPacketCenterFreq = (double)p.SegVsgBs.Frequency;
            frmPacketTransmitter.FormPacketLevel = (double)p.SegVsgBs.Level;

            // The measurement enables are applied last, after all other settings have been
            // restored.
            p.SegMeasurement.BModAnaEnable = settings.BNumericEnable;
            p.SegMeasurement.BSymbolRateEnable = settings.BSymbolRateError;
            p.SegMeasurement.BPsdMaskEnable = settings.BPsdMaskEnable;
            p.SegMeasurement.BConstellationEnable = settings.BConstellationEnable;
            p.SegMeasurement.BPowerVsTimeEnable = settings.BPowerVsTimeEnable;
            p.SegMeasurement.BDetectedDataEnable = settings.BDetectedDataEnable;
            p.SegMeasurement.BPowerMonitorEnable = settings.BPowerMonitorEnable;
        }
    }
}
