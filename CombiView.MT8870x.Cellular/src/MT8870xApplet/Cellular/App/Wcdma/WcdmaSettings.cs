/*
 * Stores the WCDMA panel's settings as a serializable object. Save copies values out of a
 * PanelWcdma into a new instance and writes it with SaveFile. Load reads one back with
 * CvXmlSerializer.ReadFile and, if that gives a non-null object, pushes every value into the
 * panel. Port handling depends on the panel's MODEL_NUMBER: MU887000A and MU887001A use the
 * SegPort00 combos, and MU887002A uses SegPort, whose output is stored as "OFF", one "PORTn" or a
 * comma-separated list that Load turns back into the twelve port flags. Signal generator values go
 * through the base ReadVsgSettings and FillVsgSettings.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Wcdma;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Wcdma
{
    /// <summary>
    /// 개별 설정저장, 불러오기 - 7/14
    /// </summary>
    public class WcdmaSettings : CellularSettings
    {
        /// <summary>
        /// Default file name for these settings; Save and Load themselves take the file name as an
        /// argument.
        /// </summary>
        public const string Filename = "WCDMA Settings.xml";

        /******** VSA  START **********/
        public string WcdmaInputPort;
        /// <summary>
        /// For MU887002A this holds "OFF", a single "PORTn" or a comma-separated list of "PORTn"
        /// entries; for the other two models it holds the combo's item name.
        /// </summary>
        public string WcdmaOutputPort;

        public int UplinkChannel;
        public int DownlinkChannel;
        public double InputLevel;
        public double Frequency;

        public string UlConfiguration;
        public string Band;
        public string ScramblingCode;
        public OnOffSelector LongSpanCodeSearch;

        /// <summary>
        /// Each measurement has an on/off selector and an average count, both copied to and from
        /// SegFundamental.
        /// </summary>
        public OnOffSelector Measurement_PmEnable; public int Measurement_PmAvg;
        public OnOffSelector Measurement_MaEnable; public int Measurement_MaAvg;
        public OnOffSelector Measurement_AclrEnable; public int Measurement_AclrAvg;
        public OnOffSelector Measurement_ObwEnable; public int Measurement_ObwAvg;
        public OnOffSelector Measurement_SemEnable; public int Measurement_SemAvg;
        public OnOffSelector Measurement_PcdeEnable; public int Measurement_PcdeAvg;
        public OnOffSelector Measurement_PdEnable; public int Measurement_PdAvg;
        public OnOffSelector Measurement_RcdeEnable; public int Measurement_RcdeAvg;

        /// <summary>
        /// Spectrum emission mask values copied to and from SegSem; the OBW ratio below goes to and
        /// from SegObw.
        /// </summary>
        public double Sem_Rbw2d5MHzto30k;
        public double Sem_Rbw3d5MHzto30k;
        public double Sem_Rbw3d5MHzto1M;
        public double Sem_Rbw7d5MHzto1M;
        public double Sem_Rbw8d5MHzto1M;
        public double Sem_MaskTemplateLowerLimit;
        public double Obw_OccupiedBandwidthRatio;
        /********* VSA END **********/

        public static void Save(PanelWcdma p, string filename)
        {
            // Fields not set below keep their defaults; for a model other than the three checked
            // numbers both port strings stay null.
            WcdmaSettings CI = new WcdmaSettings();

            /// MENU - START
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // Stores the selected item names, which Load selects again with SelectItemByValue.
                CI.WcdmaInputPort = p.SegPort00.InputPort.SelectedName();
                CI.WcdmaOutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                CI.WcdmaInputPort = p.SegPort.InputPort.SelectedName();

                // SegPort.OutputPort is a string here: "Off", "Broadcast" or a single port name.
                if (p.SegPort.OutputPort == "Off")
                    CI.WcdmaOutputPort = "OFF";
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    // Get_OutputPort writes a string whose first character is dropped next; the
                    // rest is what Load splits on commas.
                    p.SegPort.OutputPortForm.Get_OutputPort(out CI.WcdmaOutputPort);
                    CI.WcdmaOutputPort = CI.WcdmaOutputPort.Substring(1);
                }
                else 
                {
                    // Turns "Port 3" into "PORT3", the form Load's switch matches.
                    CI.WcdmaOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }

            }
            /// MENU - END


            CI.UplinkChannel = p.UplinkChannel;
            CI.DownlinkChannel = p.DownlinkChannel;
            CI.InputLevel = p.InputLevel;
            CI.Frequency = p.Frequency;

            // The selected values are stored as strings and restored in Load by selecting the item
            // with that value.
            CI.UlConfiguration = p.ULConfiguration.SelectedValue().ToString();
            CI.Band = p.Band.SelectedValue().ToString();
            CI.ScramblingCode = p.ScramblingCode;
            CI.LongSpanCodeSearch = p.LongSpanCodeSearch;

            /// SIGNAL GENERATOR - START
            CI.ReadVsgSettings(p.SegVsg);
            /// SIGNAL GENERATOR - END

            /// MEASUREMENT - START
            CI.Measurement_PmEnable = p.SegFundamental.PMEnable;
            CI.Measurement_MaEnable = p.SegFundamental.MAEnable;
            CI.Measurement_AclrEnable = p.SegFundamental.ACLREnable;
            CI.Measurement_ObwEnable = p.SegFundamental.OBWEnable;
            CI.Measurement_SemEnable = p.SegFundamental.SEMEnable;
            CI.Measurement_PcdeEnable = p.SegFundamental.PCDEEnable;
            CI.Measurement_PdEnable = p.SegFundamental.PDEnable;
            CI.Measurement_RcdeEnable = p.SegFundamental.RCDEEnable;

            CI.Measurement_PmAvg = p.SegFundamental.PMAvgCount;
            CI.Measurement_MaAvg = p.SegFundamental.MAAvgCount;
            CI.Measurement_AclrAvg = p.SegFundamental.ACLRAvgCount;
            CI.Measurement_ObwAvg = p.SegFundamental.OBWAvgCount;
            CI.Measurement_SemAvg = p.SegFundamental.SEMAvgCount;
            CI.Measurement_PcdeAvg = p.SegFundamental.PCDEAvgCount;
            // The phase discontinuity average is read from PhaseDiscontinuityAvgCount.
            CI.Measurement_PdAvg = p.SegFundamental.PhaseDiscontinuityAvgCount;
            CI.Measurement_RcdeAvg = p.SegFundamental.RCDEAvgCount;

            CI.Sem_Rbw2d5MHzto30k = p.SegSem.Rbw2d5MHzto30k;
            CI.Sem_Rbw3d5MHzto30k = p.SegSem.Rbw3d5MHzto30k;
            CI.Sem_Rbw3d5MHzto1M = p.SegSem.Rbw3d5MHzto1M;
            CI.Sem_Rbw7d5MHzto1M = p.SegSem.Rbw7d5MHzto1M;
            CI.Sem_Rbw8d5MHzto1M = p.SegSem.Rbw8d5MHzto1M;
            CI.Sem_MaskTemplateLowerLimit = p.SegSem.MaskTemplateLowerLimit;
            CI.Obw_OccupiedBandwidthRatio = p.SegObw.OccupiedBandwidthRatio;
            /// MEASUREMENT - END

            CI.SaveFile(filename);
        }
        //**************************************************
        public static void Load(string filename, PanelWcdma p)
        {
            // If ReadFile gives null, the check below makes Load return with the panel unchanged.
            WcdmaSettings CI = CvXmlSerializer.ReadFile<WcdmaSettings>(filename);

            if (CI == null) return;

            /// PORT - START
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                p.SegPort00.InputPort.SelectItemByValue(CI.WcdmaInputPort);
                p.SegPort00.OutputPort.SelectItemByValue(CI.WcdmaOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Sets both load flags on SegPort before its input port selection changes.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true; 
                p.SegPort.InputPort.SelectItemByValue(CI.WcdmaInputPort);
            }
            if (p.MODEL_NUMBER == "MU887002A" && CI.WcdmaOutputPort != null)
            {

                // A file with no output port, for example one saved by a model outside the two
                // branches in Save, leaves the output port as it is.
                string[] list = CI.WcdmaOutputPort.Split(',');

                // All twelve flags are cleared first, so only the ports named in the file end up
                // true.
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

                // One entry means OFF or a single port; more than one means Broadcast.
                if (list.Length == 1)
                {
                    if (CI.WcdmaOutputPort == "OFF") p.SegPort.SetOutputPort("Off");
                    else
                    {
                        // A "Port 3" value is applied, then rewritten to "PORT3" so the switch
                        // below can match it.
                        if (CI.WcdmaOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(CI.WcdmaOutputPort);
                            CI.WcdmaOutputPort = CI.WcdmaOutputPort.Replace("Port ", "PORT");
                        }
                            // Runs for every non-OFF single value, whether or not the if above
                            // matched: "PORT3" is applied as "Port 3".
                            p.SegPort.SetOutputPort(CI.WcdmaOutputPort.Replace("PORT", "Port "));
                    }

                    // "OFF" and any value outside PORT1 to PORT12 match no case, leaving all flags
                    // false.
                    switch (CI.WcdmaOutputPort)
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
                else
                {
                    // Example: "PORT1,PORT3" splits into two entries, selects Broadcast and sets
                    // port1 and port3; an entry such as " PORT3" with a space matches no case.
                    p.SegPort.SetOutputPort("Broadcast");

                    foreach (string sub in list)
                    {
                        switch (sub)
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
            /// PORT - END

            p.UplinkChannel = CI.UplinkChannel;
            p.DownlinkChannel = CI.DownlinkChannel;
            p.InputLevel = CI.InputLevel;
            p.Frequency = CI.Frequency;

            p.ULConfiguration.SelectItemByValue(CI.UlConfiguration);
            p.Band.SelectItemByValue(CI.Band);
            p.ScramblingCode = CI.ScramblingCode;
            p.LongSpanCodeSearch = CI.LongSpanCodeSearch;

            /// SIGNAL GENERATOR - START
            CI.FillVsgSettings(p.SegVsg);
            /// SIGNAL GENERATOR - END

            /// MEASUREMENT - START
            p.SegFundamental.PMEnable = CI.Measurement_PmEnable;
            p.SegFundamental.MAEnable = CI.Measurement_MaEnable;
            p.SegFundamental.ACLREnable = CI.Measurement_AclrEnable;
            p.SegFundamental.OBWEnable = CI.Measurement_ObwEnable;
            p.SegFundamental.SEMEnable = CI.Measurement_SemEnable;
            p.SegFundamental.PCDEEnable = CI.Measurement_PcdeEnable;
            p.SegFundamental.PDEnable = CI.Measurement_PdEnable;
            p.SegFundamental.RCDEEnable = CI.Measurement_RcdeEnable;

            p.SegFundamental.PMAvgCount = CI.Measurement_PmAvg;
            p.SegFundamental.MAAvgCount = CI.Measurement_MaAvg;
            p.SegFundamental.ACLRAvgCount = CI.Measurement_AclrAvg;
            p.SegFundamental.OBWAvgCount = CI.Measurement_ObwAvg;
            p.SegFundamental.SEMAvgCount = CI.Measurement_SemAvg;
            p.SegFundamental.PCDEAvgCount = CI.Measurement_PcdeAvg;
            p.SegFundamental.PhaseDiscontinuityAvgCount = CI.Measurement_PdAvg;
            p.SegFundamental.RCDEAvgCount = CI.Measurement_RcdeAvg;

            p.SegSem.Rbw2d5MHzto30k = CI.Sem_Rbw2d5MHzto30k;
            p.SegSem.Rbw3d5MHzto30k = CI.Sem_Rbw3d5MHzto30k;
            p.SegSem.Rbw3d5MHzto1M = CI.Sem_Rbw3d5MHzto1M;
            p.SegSem.Rbw7d5MHzto1M = CI.Sem_Rbw7d5MHzto1M;
            p.SegSem.Rbw8d5MHzto1M = CI.Sem_Rbw8d5MHzto1M;
            p.SegSem.MaskTemplateLowerLimit = CI.Sem_MaskTemplateLowerLimit;
            p.SegObw.OccupiedBandwidthRatio = CI.Obw_OccupiedBandwidthRatio;
            /// MEASUREMENT - END
        }
    }
}
