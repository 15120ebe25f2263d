/*
 * Stores EV-DO panel settings as a serializable object. Save copies the panel's controls into a
 * new instance and writes it with SaveFile. Load reads a file back and pushes the values into the
 * same controls in nearly the same order. How ports are handled depends on PanelEvdo.MODEL_NUMBER.
 * MU887000A and MU887001A store the selected names of SegPort00's two selectors. MU887002A encodes
 * its SegmentPort output as "OFF", a single "PORTn", or a comma-joined list for broadcast, and on
 * Load that list is turned back into SegmentPort's twelve port flags. For any other model both
 * port fields stay null. All settings are public fields, which XmlSerializer includes in the file.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Evdo
{
    public class EvdoSettings : CellularSettings
    {
        /// <summary>
        /// The default file name used for these settings.
        /// </summary>
        public const string Filename = "EV-DO Settings.xml";

        /// <summary>
        /// For MU887002A the output value is "OFF", one "PORTn", or a comma-separated list such as
        /// "PORT2,PORT5". For the two older models it is a selector name.
        /// </summary>
        public string EvdoInputPort;

        public string EvdoOutputPort;

        public string BandClass;
        public int Channel;
        public double InputLevel;

        public double InputFrequencyRev;

        public string LongSpanCodeSearch;

        public string Protocolrevision;

        public string DataChannelPayloadSize;

        public string TriggerSource;
        public double TriggerLevel;
        public double TriggerDelay;
        public int TriggerTimeout;

        public string Band;

        public OnOffSelector Measurement_PmEnable;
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

        public string Spe_RB;

        public string Cdp_WalshCodelength;

        public static void Save(PanelEvdo p, string filename)
        {
            EvdoSettings s = new EvdoSettings();

            // Model numbers are compared as exact strings. Any other model skips both branches,
            // and both port fields are saved as null.
            if(p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                s.EvdoInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort);
                s.EvdoOutputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort);
            }
            else if(p.MODEL_NUMBER == "MU887002A")
            {
                s.EvdoInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort);
                // SegmentPort.OutputPort holds display text: "Off", "Port n" or "Broadcast", as
                // set by its SetOutputPort.
                if (p.SegPort.OutputPort == "Off")
                {
                    s.EvdoOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    p.SegPort.OutputPortForm.Get_OutputPort(out s.EvdoOutputPort);
                    // Substring(1) needs at least one character. For example, ",PORT2,PORT5"
                    // becomes "PORT2,PORT5", which is the form Load splits on commas.
                    s.EvdoOutputPort = s.EvdoOutputPort.Substring(1); //remove first comma character
                }
                else
                {
                    // Turns the display text into the stored form; for example, "Port 7" becomes
                    // "PORT7".
                    s.EvdoOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }
            // Values are stored, not display names, and Load selects items by value again, so
            // saving and loading only agree while both use the same item values.
            s.BandClass = ExSpecificAnalysisControl.SelectedValue(p.BandClass).ToString();
            s.Channel = p.Channel;
            s.InputLevel = p.InputLevel;

            s.InputFrequencyRev = p.InputFrequencyRev;

            s.LongSpanCodeSearch = ExSpecificAnalysisControl.SelectedValue(p.LongSpanCodeSearch).ToString();

            s.Protocolrevision = ExSpecificAnalysisControl.SelectedValue(p.Protocolrevision).ToString();

            s.DataChannelPayloadSize = ExSpecificAnalysisControl.SelectedValue(p.DataChannelPayloadSize).ToString();

            s.TriggerSource = ExSpecificAnalysisControl.SelectedValue(p.TrgSource).ToString();
            s.TriggerLevel = p.TrgLevel;
            s.TriggerDelay = p.TrgDelay;
            s.TriggerTimeout = p.TrgTimeout;

            s.Band = ExSpecificAnalysisControl.SelectedValue(p.Band).ToString();

            // ReadVsgSettings comes from CellularSettings. Load mirrors it with FillVsgSettings on
            // the same segment.
            s.ReadVsgSettings(p.SegVsg);

            // The five measurement enable switches and their averaging counts are copied
            // one-to-one and restored in the same order by Load.
            s.Measurement_PmEnable = p.SegAvg.PmEnable;
            s.Measurement_MaEnable = p.SegAvg.MaEnable;
            s.Measurement_ObwEnable = p.SegAvg.ObwEnable;
            s.Measurement_SeEnable = p.SegAvg.SeEnable;
            s.Measurement_CdpEnable = p.SegAvg.CdpEnable;

            s.Measurement_PmAvg = p.SegAvg.PmAvgCount;
            s.Measurement_MaAvg = p.SegAvg.MaAvgCount;
            s.Measurement_ObwAvg = p.SegAvg.ObwAvgCount;
            s.Measurement_SeAvg = p.SegAvg.SeAvgCount;
            s.Measurement_CdpAvg = p.SegAvg.CdpAvgCount;

            s.Obw_OccupiedBandwidthRatio = p.SegObw.OccupiedBandwidthRatio;

            s.Spe_RB = ExSpecificAnalysisControl.SelectedValue(p.SegSE.RB).ToString();

            s.Cdp_WalshCodelength = ExSpecificAnalysisControl.SelectedValue(p.SegCDP.WalshCodelength).ToString();
            // Writing happens only after every field has been filled in.
            s.SaveFile(filename);
        }

        /// <summary>
        /// The file is read before anything on the panel is touched.
        /// </summary>
        public static void Load(string filename, PanelEvdo p)
        {
            EvdoSettings s = CvXmlSerializer.ReadFile<EvdoSettings>(filename);
            // If the read returns null, the method returns at once and leaves the panel exactly as
            // it was.
            if (s == null)
                return;

            if(p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, s.EvdoInputPort);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, s.EvdoOutputPort);
            }
            else if(p.MODEL_NUMBER == "MU887002A")
            {
                // Setting IsLoadClicked_update makes SegmentPort.Update_OutputPort skip re-reading
                // the instrument. That way the port flags restored below are what the Output Port
                // Setting dialog shows next.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.InputPort, s.EvdoInputPort);
            }
            if (p.MODEL_NUMBER == "MU887002A" && s.EvdoOutputPort != null)
            {
                // A null EvdoOutputPort (saved by another model) leaves the output port as it is.
                string[] outputports = s.EvdoOutputPort.Split(',');
                // All twelve flags are cleared first, so only the ports named in the file end up
                // set.
                p.SegPort.port1 = false; p.SegPort.port2 = false; p.SegPort.port3 = false; p.SegPort.port4 = false;
                p.SegPort.port5 = false; p.SegPort.port6 = false; p.SegPort.port7 = false; p.SegPort.port8 = false;
                p.SegPort.port9 = false; p.SegPort.port10 = false; p.SegPort.port11 = false; p.SegPort.port12 = false;
                // A value without a comma splits into one element, so this branch handles "OFF"
                // and single ports. "OFF" matches no case in the switch below and leaves every
                // flag false.
                if (outputports.Length == 1)
                {
                    if (s.EvdoOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // Accepts the display form as well. For example, "Port 3" is turned into
                        // "PORT3", so the switch below still sets port3.
                        if (s.EvdoOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(s.EvdoOutputPort);
                            s.EvdoOutputPort = s.EvdoOutputPort.Replace("Port ", "PORT");
                        }
                        // Sets the display text from the stored form; for example, "PORT3" becomes
                        // "Port 3". For "Port 3" input this runs after the line above, with the
                        // same result.
                        p.SegPort.SetOutputPort(s.EvdoOutputPort.Replace("PORT", "Port "));
                    }
                    switch (s.EvdoOutputPort)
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
                    // More than one entry means broadcast. For example, "PORT2,PORT5" sets only
                    // port2 and port5. Names outside PORT1 to PORT12 are ignored.
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string name in outputports)
                    {
                        switch (name)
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

            // The remaining settings are restored by value in the same order Save read them.
            ExSpecificAnalysisControl.SelectItemByValue(p.BandClass, s.BandClass);
            p.Channel = s.Channel;
            p.InputLevel = s.InputLevel;

            p.InputFrequencyRev = s.InputFrequencyRev;

            ExSpecificAnalysisControl.SelectItemByValue(p.LongSpanCodeSearch, s.LongSpanCodeSearch);

            ExSpecificAnalysisControl.SelectItemByValue(p.Protocolrevision, s.Protocolrevision);

            ExSpecificAnalysisControl.SelectItemByValue(p.DataChannelPayloadSize, s.DataChannelPayloadSize);

            ExSpecificAnalysisControl.SelectItemByValue( p.TrgSource, s.TriggerSource );
            p.TrgLevel = s.TriggerLevel;
            p.TrgDelay = s.TriggerDelay;
            p.TrgTimeout = s.TriggerTimeout;

            ExSpecificAnalysisControl.SelectItemByValue( p.Band, s.Band );

            // The VSG segment is refilled from the stored fields, mirroring ReadVsgSettings in
            // Save.
            s.FillVsgSettings(p.SegVsg);

            p.SegAvg.PmEnable = s.Measurement_PmEnable;
            p.SegAvg.MaEnable = s.Measurement_MaEnable;
            p.SegAvg.ObwEnable = s.Measurement_ObwEnable;
            p.SegAvg.SeEnable = s.Measurement_SeEnable;
            p.SegAvg.CdpEnable = s.Measurement_CdpEnable;

            p.SegAvg.PmAvgCount = s.Measurement_PmAvg;
            p.SegAvg.MaAvgCount = s.Measurement_MaAvg;
            p.SegAvg.ObwAvgCount = s.Measurement_ObwAvg;
            p.SegAvg.SeAvgCount = s.Measurement_SeAvg;
            p.SegAvg.CdpAvgCount = s.Measurement_CdpAvg;

            // The occupied bandwidth ratio is copied back unchanged.
            p.SegObw.OccupiedBandwidthRatio = s.Obw_OccupiedBandwidthRatio;

            ExSpecificAnalysisControl.SelectItemByValue(p.SegSE.RB, s.Spe_RB);

            ExSpecificAnalysisControl.SelectItemByValue(p.SegCDP.WalshCodelength, s.Cdp_WalshCodelength);
        }

    }
}
