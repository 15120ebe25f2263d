/*
 * Copies the CDMA2000 panel state into a serializable settings object and back again. Save reads
 * each control of a PanelC2k into a fresh C2kSettings, including the port selections for each
 * model, the VSG values through the base class and the measurement segments, and then writes it
 * with SaveFile. Load reads the file with CvXmlSerializer.ReadFile and writes each field back to
 * the panel in nearly the same order, selecting combo items by their stored value. For MU887002A
 * the output ports are encoded as text on save and decoded into twelve port flags plus a display
 * mode on load, so both methods must keep that text format the same.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k
{
    /// <summary>
    /// CDMA2000 settings saved to and loaded from an XML file. The public fields are the serialized
    /// content.
    /// </summary>
    public class C2kSettings : CellularSettings
    {
        /// <summary>
        /// Default file name for these settings. Save and Load both take the file name as a
        /// parameter and do not read this constant.
        /// </summary>
        public const String Filename = "CDMA2000 Settings.xml";

        /// <summary>
        /// Both port fields are set only for MU887000A, MU887001A and MU887002A. For any other
        /// model Save leaves them null, because each save starts from a new object.
        /// </summary>
        public String C2kInputPort;
        public String C2kOutputPort;
        /// <summary>
        /// Combo selections are stored as the ToString text of the selected value. Load restores
        /// them with SelectItemByValue, so the saved text must still match an item value.
        /// </summary>
        public string BandClass;
        /// <summary>
        /// Numeric panel values are copied as they are in both directions, with no range check
        /// here.
        /// </summary>
        public int Channel;
        public double InputLevel;
        public double InputFrequencyRev;
        public string RadioConfiguration;
        public string LongSpanCodeSearch;
        public string TriggerSource;
        public double TriggerLevel;
        public double TriggerDelay;
        public int TriggerTimeout;
        public string DataRate;
        public string Band;

        // Measurement
        public OnOffSelector Measurement_PmEnable;
        /// <summary>
        /// Each measurement has an on/off selector and an averaging count. Both are copied from and
        /// to SegAvg.
        /// </summary>
        public int Measurement_PmAvg;
        public OnOffSelector Measurement_MaEnable;
        public int Measurement_MaAvg;
        public OnOffSelector Measurement_ObwEnable;
        public int Measurement_ObwAvg;
        public OnOffSelector Measurement_SeEnable;
        public int Measurement_SeAvg;
        public OnOffSelector Measurement_CdpEnable;
        public int Measurement_CdpAvg;
        public double Obw_OccupiedBandwidthRatio;
        /// <summary>
        /// Unlike most other combo fields, this one is filled from the selected item's name rather
        /// than its value.
        /// </summary>
        public string Spe_RB;
        public string Cdp_WalshCodelength;


        /// <summary>
        /// Builds a new settings object from the panel's current values and writes it to filename
        /// as the last step.
        /// </summary>
        public static void Save(PanelC2k p, string filename)
        {
            // Properties
            C2kSettings dsts = new C2kSettings();

            // The port layout depends on the model. MU887000A and MU887001A use SegPort00 combo
            // boxes. MU887002A uses SegPort, where several output ports are possible. Any other
            // model saves no ports.
            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                dsts.C2kInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort);
                dsts.C2kOutputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                dsts.C2kInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort);
                // The saved form uses "OFF", "PORTn" or a comma list "PORTa,PORTb". Load reads
                // this same format back.
                if (p.SegPort.OutputPort == "Off")
                {
                    dsts.C2kOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    // The output-port form returns the chosen ports as text through the out
                    // parameter, which goes straight into the field before it is trimmed. If the
                    // returned text is empty, the Substring(1) below throws.
                    p.SegPort.OutputPortForm.Get_OutputPort(out dsts.C2kOutputPort);
                    // Substring(1) drops the first character of the port list from the form, so
                    // the stored text starts at the first port name.
                    dsts.C2kOutputPort = dsts.C2kOutputPort.Substring(1);
                }
                else
                {
                    // A single port such as "Port 5" is stored as "PORT5".
                    dsts.C2kOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }

            // From here on, fields are saved the same way for every model.
            dsts.BandClass = ExSpecificAnalysisControl.SelectedValue(p.BandClass).ToString();
            dsts.Channel = p.Channel;
            dsts.InputLevel = p.InputLevel;
            dsts.InputFrequencyRev = p.InputFrequencyRev;
            dsts.RadioConfiguration = ExSpecificAnalysisControl.SelectedValue(p.RadioConfiguration).ToString();
            dsts.LongSpanCodeSearch = ExSpecificAnalysisControl.SelectedValue(p.LongSpanCodeSearch).ToString();
            dsts.TriggerSource = ExSpecificAnalysisControl.SelectedValue(p.TrgSource).ToString();
            dsts.TriggerLevel = p.TrgLevel;
            dsts.TriggerDelay = p.TrgDelay;
            dsts.TriggerTimeout = p.TrgTimeout;
            dsts.DataRate = ExSpecificAnalysisControl.SelectedValue(p.DataRate).ToString();
            dsts.Band = ExSpecificAnalysisControl.SelectedValue(p.Band).ToString();

            // The VSG values are copied by the CellularSettings base class. Load reverses this
            // with FillVsgSettings.
            dsts.ReadVsgSettings(p.SegVsg);

            // Measurement
            dsts.Measurement_PmEnable = p.SegAvg.PmEnable;
            dsts.Measurement_MaEnable = p.SegAvg.MaEnable;
            dsts.Measurement_ObwEnable = p.SegAvg.ObwEnable;
            dsts.Measurement_SeEnable = p.SegAvg.SeEnable;
            dsts.Measurement_CdpEnable = p.SegAvg.CdpEnable;

            dsts.Measurement_PmAvg = p.SegAvg.PmAvgCount;
            dsts.Measurement_MaAvg = p.SegAvg.MaAvgCount;
            dsts.Measurement_ObwAvg = p.SegAvg.ObwAvgCount;
            dsts.Measurement_SeAvg = p.SegAvg.SeAvgCount;
            dsts.Measurement_CdpAvg = p.SegAvg.CdpAvgCount;

            // Measurement-specific settings taken from the OBW, SE and CDP segments.
            dsts.Obw_OccupiedBandwidthRatio = p.SegObw.OccupiedBandwidthRatio;
            dsts.Spe_RB = ExSpecificAnalysisControl.SelectedName(p.SegSE.RB);
            dsts.Cdp_WalshCodelength = ExSpecificAnalysisControl.SelectedValue(p.SegCDP.WalshCodelength).ToString();

            // Runs only after every field is set, so the file holds the whole panel state.
            dsts.SaveFile(filename);

        }
        /// <summary>
        /// Reads filename into a C2kSettings and applies it to the panel: ports first, then the
        /// main settings, then the VSG values, then the measurement settings.
        /// </summary>
        public static void Load(string filename, PanelC2k p)
        {
            //
            // Deserialize Xml File read
            //
            C2kSettings dsts = CvXmlSerializer.ReadFile<C2kSettings>(filename);

            //
            // Load
            //
            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                // For these two models the saved port text is selected back into the SegPort00
                // combo boxes by value.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, dsts.C2kInputPort);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, dsts.C2kOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both flags stop Update_OutputPort from querying the instrument, so the port
                // flags loaded here are kept.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.InputPort, dsts.C2kInputPort);
            }
            // Decoding runs only for MU887002A and only when an output port was stored. With no
            // stored value the twelve port flags keep their current state.
            if (p.MODEL_NUMBER == "MU887002A" && dsts.C2kOutputPort != null)
            {

                // A value without a comma is a single entry, which is "OFF" or one port. A value
                // with commas means "Broadcast", and each listed port sets its flag.
                string[] strPort = dsts.C2kOutputPort.Split(',');
                // All twelve flags are cleared first, so flags from the earlier panel state are
                // never left set beside the loaded ones.
                p.SegPort.port1 = false;
                p.SegPort.port2 = false;
                p.SegPort.port3 = false;
                p.SegPort.port4 = false;
                p.SegPort.port5 = false;
                p.SegPort.port6 = false;
                p.SegPort.port7 = false;
                p.SegPort.port8 = false;
                p.SegPort.port9 = false;
                p.SegPort.port10 = false;
                p.SegPort.port11 = false;
                p.SegPort.port12 = false;
                if (strPort.Length == 1)
                {
                    // "OFF" is compared exactly in upper case; any other single value is treated
                    // as a port.
                    if (dsts.C2kOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // This also accepts older "Port N" text. It is turned into "PORTN" so the
                        // switch below can match it, and the display is always set back to "Port
                        // N".
                        if (dsts.C2kOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(dsts.C2kOutputPort);
                            dsts.C2kOutputPort = dsts.C2kOutputPort.Replace("Port ", "PORT");
                        }
                        // For "OFF" this line does not run. For a port it sets the same "Port N"
                        // display as above, so calling it twice does no harm.
                        p.SegPort.SetOutputPort(dsts.C2kOutputPort.Replace("PORT", "Port "));
                    }
                    // "OFF" and any text that is not "PORT1" to "PORT12" fall to default, so all
                    // flags stay false. For example, "PORT5" sets only port5.
                    switch (dsts.C2kOutputPort)
                    {
                        case "PORT1":
                            p.SegPort.port1 = true;
                            break;
                        case "PORT2":
                            p.SegPort.port2 = true;
                            break;
                        case "PORT3":
                            p.SegPort.port3 = true;
                            break;
                        case "PORT4":
                            p.SegPort.port4 = true;
                            break;
                        case "PORT5":
                            p.SegPort.port5 = true;
                            break;
                        case "PORT6":
                            p.SegPort.port6 = true;
                            break;
                        case "PORT7":
                            p.SegPort.port7 = true;
                            break;
                        case "PORT8":
                            p.SegPort.port8 = true;
                            break;
                        case "PORT9":
                            p.SegPort.port9 = true;
                            break;
                        case "PORT10":
                            p.SegPort.port10 = true;
                            break;
                        case "PORT11":
                            p.SegPort.port11 = true;
                            break;
                        case "PORT12":
                            p.SegPort.port12 = true;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // The display switches to "Broadcast" before the listed ports set their flags.
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string output in strPort)
                    {
                        // Each entry must match "PORTn" exactly. For example, " PORT2" with a
                        // leading space reaches default and sets no flag.
                        switch (output)
                        {
                            case "PORT1":
                                p.SegPort.port1 = true;
                                break;
                            case "PORT2":
                                p.SegPort.port2 = true;
                                break;
                            case "PORT3":
                                p.SegPort.port3 = true;
                                break;
                            case "PORT4":
                                p.SegPort.port4 = true;
                                break;
                            case "PORT5":
                                p.SegPort.port5 = true;
                                break;
                            case "PORT6":
                                p.SegPort.port6 = true;
                                break;
                            case "PORT7":
                                p.SegPort.port7 = true;
                                break;
                            case "PORT8":
                                p.SegPort.port8 = true;
                                break;
                            case "PORT9":
                                p.SegPort.port9 = true;
                                break;
                            case "PORT10":
                                p.SegPort.port10 = true;
                                break;
                            case "PORT11":
                                p.SegPort.port11 = true;
                                break;
                            case "PORT12":
                                p.SegPort.port12 = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // The remaining fields are applied for every model. Combo values that no longer match
            // an item depend on how SelectItemByValue handles them.
            ExSpecificAnalysisControl.SelectItemByValue(p.BandClass, dsts.BandClass);
            p.Channel = dsts.Channel;
            p.InputLevel = dsts.InputLevel;
            p.InputFrequencyRev = dsts.InputFrequencyRev;
            ExSpecificAnalysisControl.SelectItemByValue(p.RadioConfiguration, dsts.RadioConfiguration);
            ExSpecificAnalysisControl.SelectItemByValue(p.LongSpanCodeSearch, dsts.LongSpanCodeSearch);
            ExSpecificAnalysisControl.SelectItemByValue(p.TrgSource, dsts.TriggerSource);
            p.TrgLevel = dsts.TriggerLevel;
            p.TrgDelay = dsts.TriggerDelay;
            p.TrgTimeout = dsts.TriggerTimeout;
            ExSpecificAnalysisControl.SelectItemByValue(p.DataRate, dsts.DataRate);
            ExSpecificAnalysisControl.SelectItemByValue(p.Band, dsts.Band);

            // Fills the VSG segment from the base-class fields that ReadVsgSettings stored on
            // save.
            dsts.FillVsgSettings(p.SegVsg);

            // Measurement
            p.SegAvg.PmEnable = dsts.Measurement_PmEnable;
            p.SegAvg.MaEnable = dsts.Measurement_MaEnable;
            p.SegAvg.ObwEnable = dsts.Measurement_ObwEnable;
            p.SegAvg.SeEnable = dsts.Measurement_SeEnable;
            p.SegAvg.CdpEnable = dsts.Measurement_CdpEnable;

            p.SegAvg.PmAvgCount = dsts.Measurement_PmAvg;
            p.SegAvg.MaAvgCount = dsts.Measurement_MaAvg;
            p.SegAvg.ObwAvgCount = dsts.Measurement_ObwAvg;
            p.SegAvg.SeAvgCount = dsts.Measurement_SeAvg;
            p.SegAvg.CdpAvgCount = dsts.Measurement_CdpAvg;
            // The OBW ratio is a plain value, while the SE and CDP settings below are combo
            // selections matched by value.
            p.SegObw.OccupiedBandwidthRatio = dsts.Obw_OccupiedBandwidthRatio;
            ExSpecificAnalysisControl.SelectItemByValue(p.SegSE.RB, dsts.Spe_RB);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegCDP.WalshCodelength, dsts.Cdp_WalshCodelength);
        }
        
    }
}
