/*
 * Copies the LTE panel's state to and from an XML settings file. Save reads each control of a
 * PanelLte into a new LteSettings object and writes it with SaveFile. Load reads a file through
 * CvXmlSerializer.ReadFile and pushes the stored values back into the same controls. Both methods
 * split the port fields by model number and handle the SCC1 and intra-contiguous SEM fields only
 * when checkAplVer() reaches VER_02_08_37B, so a field added on one side needs the matching branch
 * on the other. SetVsgFreq sets the panel's VSG frequency and then reads the VSG segment into a
 * local settings object.
 */
using System;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    /// <summary>
    /// Each public field holds one panel value. Save and Load copy them field by field, so a new
    /// field needs a line in both methods and in the matching branch.
    /// </summary>
    public class LteSettings : CellularSettings
    {
        /// <summary>
        /// Default file name for these settings. Save and Load take the file name as a parameter
        /// and do not read this constant themselves.
        /// </summary>
        public const string Filename = "LTE Settings.xml";

        /// SegPort //
        public string LteInputPort;
        /// <summary>
        /// On MU887002A this holds "OFF", a single "PORTn", or, for Broadcast, a comma-separated
        /// port list that Load splits on ','. On MU887000A/MU887001A it holds the selected name of
        /// the output-port control.
        /// </summary>
        public string LteOutputPort;

        /// SegCh ///
        public int UpLinkChannel;
        public int DownlinkChannel;

        /// SegSignalAnalysis ///
        public string Cbw;
        public double InputLevel;
        public double Frequency;
        public string FrameStructure;
        public string UlRmcConfiguration;
        public string UlRmcModulation;
        public int UlRmcNumberOfRb;
        public int UlRmcStartingRb;
        public int NrbCqi;
        public int ScFdmaSymbolPosition;
        public OnOffSelector LongSpanSearch;
        public OnOffSelector GroupHopping;
        public int TriggerLevel;
        public int TriggerTimeout;

        /// SegAdvancedSetting /// 
        public int CellID;
        public string CyclicShift;
        public int DeltaSS;
        public string UlAdditionalSpectrumEmission;

        /// <summary>
        /// The fields from here through MeasurementCarrier are written and read only when
        /// checkAplVer() &gt;= VER_02_08_37B. Below that version Save leaves them at their defaults
        /// (0 or null).
        /// </summary>
        public int UpLinkChannel_SCC1;
        public string Cbw_SCC1;
        public double InputLevel_SCC1;
        public double Frequency_SCC1;
        public string FrameStructure_SCC1;
        public string UlRmcModulation_SCC1;
        public int UlRmcNumberOfRb_SCC1;
        public int UlRmcStartingRb_SCC1;
        public int CellID_SCC1;
        public string ChCoding;
        public string TriggerSource;
        public double TriggerDelay;
        public int LossTable_SCC1;
        public int UplinkDownlinkConfiguration;
        public string MeasurementCarrier; //Downlink: PCC / SCC1

        /// SegMeasurementSetup ///        
        public OnOffSelector Measurement_PmEnable;
        public int Measurement_PmAvg;
        public OnOffSelector Measurement_MaEnable;
        public int Measurement_MaAvg;
        public OnOffSelector Measurement_AclrEnable;
        public int Measurement_AclrAvg;
        public OnOffSelector Measurement_ObwEnable;
        public int Measurement_ObwAvg;
        public OnOffSelector Measurement_SemEnable;
        public int Measurement_SemAvg;

        /// SegSEM ///
        public double Sem_templaterRange1;
        public double Sem_templaterRange2;
        public double Sem_templaterRange3;
        public double Sem_templaterRange4;

        public double Sem_templaterRange1_IntraCont;
        public double Sem_templaterRange2_IntraCont;
        public double Sem_templaterRange3_IntraCont;
        public double Sem_templaterRange4_IntraCont;
        public double Sem_templaterRange5_IntraCont;
        public double Sem_templaterRange6_IntraCont;

        // Modulation
        public string Mod_GraphType;
        public string Mod_Unit;

        /// <summary>
        /// Mod_OperationBand is saved on every version, while Mod_OperationBand_SCC1 is saved only
        /// under the version check.
        /// </summary>
        public int Mod_OperationBand;
        public int Mod_OperationBand_SCC1;

        public string Mod_TestEnvironment;
        public string Mod_FrequencyInbandLeak;
        public string Mod_TemplateInbandLeak;
        public string Mod_TemplateInbandLeak_SCC1;

        public double Obw_OccupiedBandwidthRatio;

        /// <summary>
        /// Builds a fresh LteSettings from panel p and writes it to filename. Selector controls are
        /// stored as the string or int form of their selected value, and Load restores them with
        /// SelectItemByValue. Plain panel properties are copied directly.
        /// </summary>
        public static void Save(PanelLte p, string filename)
        {
            var setting = new LteSettings();

            // Port handling depends on the model number. For any model other than these three,
            // both port fields stay null in the saved file.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                setting.LteInputPort = p.SegPort00.InputPort.SelectedName();
                setting.LteOutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                setting.LteInputPort = p.SegPort.InputPort.SelectedName();


                // The output-port text is mapped to the file form. For example, "Off" becomes
                // "OFF", "Port 3" becomes "PORT3", and Broadcast takes its string from the
                // output-port form.
                if (p.SegPort.OutputPort == "Off")
                {
                    setting.LteOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    // Load treats any value containing a comma as Broadcast and splits it into
                    // port names, so the stored text must be a comma-separated "PORTn" list.
                    p.SegPort.OutputPortForm.Get_OutputPort(out setting.LteOutputPort);

                    //Cut off First String
                    setting.LteOutputPort = setting.LteOutputPort.Substring(1);
                }
                else
                {
                    // Turns "Port 3" into "PORT3", the form that Load's switch matches.
                    setting.LteOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }


            setting.UpLinkChannel = p.UpLinkChannel;
            setting.DownlinkChannel = p.DownlinkChannel;

            // Stored as the selected value's string. The same value must still exist in the
            // control when Load calls SelectItemByValue.
            setting.Cbw = p.Cbw.SelectedValue().ToString();
            setting.InputLevel = p.InputLevel;
            setting.Frequency = p.Frequency;
            setting.FrameStructure = p.FrameStructure.SelectedValue().ToString();
            setting.UlRmcConfiguration = p.UlRmcConfiguration.SelectedValue().ToString();
            setting.UlRmcModulation = p.UlRmcModulation.SelectedValue().ToString();
            setting.UlRmcNumberOfRb = p.UlRmcNumberOfRB;
            setting.UlRmcStartingRb = p.UlRmcStartingRB;
            setting.NrbCqi = p.NrbCqi;
            // These three selectors are stored as ints through ToInt and restored by passing the
            // int to SelectItemByValue.
            setting.ScFdmaSymbolPosition = p.SCFDMASymbolPosition.SelectedValue().ToInt();
            setting.LongSpanSearch = p.LongSpanSearch;
            setting.GroupHopping = p.GroupHopping;
            setting.TriggerLevel = p.TriggerLevel.SelectedValue().ToInt();
            setting.TriggerTimeout = p.TriggerTimeout.SelectedValue().ToInt();

            setting.CellID = p.CellID;
            setting.CyclicShift = p.CyclicShift.SelectedValue().ToString();
            setting.DeltaSS = p.DeltaSS;
            setting.UlAdditionalSpectrumEmission = p.UlAdditionalSpectrumEmission.SelectedValue().ToString();

            // Version check for the secondary-carrier (SCC1) group. A file written below the
            // threshold carries default values for every field in this block.
            if (p.checkAplVer() >= p.VER_02_08_37B)
            {
                setting.UpLinkChannel_SCC1 = p.UpLinkChannel_SCC1;
                setting.Cbw_SCC1 = p.Cbw_SCC1.SelectedValue().ToString();
                setting.InputLevel_SCC1 = p.InputLevel_SCC1;
                setting.Frequency_SCC1 = p.Frequency_SCC1;
                setting.FrameStructure_SCC1 = p.FrameStructure_SCC1.SelectedValue().ToString();
                setting.UlRmcModulation_SCC1 = p.UlRmcModulation_SCC1.SelectedValue().ToString();
                setting.UlRmcNumberOfRb_SCC1 = p.UlRmcNumberOfRB_SCC1;
                setting.UlRmcStartingRb_SCC1 = p.UlRmcStartingRB_SCC1;
                setting.CellID_SCC1 = p.CellID_SCC1;
                setting.TriggerDelay = p.TriggerDelay;
                setting.TriggerSource = p.TriggerSource.SelectedValue().ToString();
                setting.LossTable_SCC1 = p.LossTable_SCC1.SelectedValue().ToInt();
                setting.ChCoding = p.ChCoding.SelectedValue().ToString();
                setting.UplinkDownlinkConfiguration = p.UplinkDownlinkConfiguration.SelectedValue().ToInt();
                setting.MeasurementCarrier = p.MeasurementCarrier.SelectedValue().ToString();
                setting.Mod_OperationBand_SCC1 = p.OperationBand_SCC1;
                setting.Mod_FrequencyInbandLeak = p.FrequencyInbandLeak.SelectedValue().ToString();
                setting.Mod_TemplateInbandLeak_SCC1 = p.TemplateInbandLeak_SCC1.SelectedValue().ToString();

                setting.Sem_templaterRange1_IntraCont = p.SegSemTemp.templaterRange1_IntraCont;
                setting.Sem_templaterRange2_IntraCont = p.SegSemTemp.templaterRange2_IntraCont;
                setting.Sem_templaterRange3_IntraCont = p.SegSemTemp.templaterRange3_IntraCont;
                setting.Sem_templaterRange4_IntraCont = p.SegSemTemp.templaterRange4_IntraCont;
                setting.Sem_templaterRange5_IntraCont = p.SegSemTemp.templaterRange5_IntraCont;
                setting.Sem_templaterRange6_IntraCont = p.SegSemTemp.templaterRange6_IntraCont;
            }

            // These modulation fields are saved regardless of version, after the gated block.
            setting.Mod_OperationBand = p.OperationBand;
            setting.Mod_TestEnvironment = p.TestEnvironment.SelectedValue().ToString();
            setting.Mod_TemplateInbandLeak = p.TemplateInbandLeak.SelectedValue().ToString();

            // ReadVsgSettings and FillVsgSettings are the inherited pair that move the VSG segment
            // into and out of these settings.
            setting.ReadVsgSettings(p.SegVsg);
            setting.Measurement_PmEnable = p.SegAvg.PwrEnable;
            setting.Measurement_MaEnable = p.SegAvg.ModEnable;
            setting.Measurement_AclrEnable = p.SegAvg.AclrEnable;
            setting.Measurement_ObwEnable = p.SegAvg.ObwEnable;
            setting.Measurement_SemEnable = p.SegAvg.SemEnable;
            setting.Measurement_PmAvg = p.SegAvg.PwrAvgCount;
            setting.Measurement_MaAvg = p.SegAvg.ModAvgCount;
            setting.Measurement_AclrAvg = p.SegAvg.AclrAvgCount;
            setting.Measurement_ObwAvg = p.SegAvg.ObwAvgCount;
            setting.Measurement_SemAvg = p.SegAvg.SemAvgCount;
            setting.Sem_templaterRange1 = p.SegSem.templaterRange1;
            setting.Sem_templaterRange2 = p.SegSem.templaterRange2;
            setting.Sem_templaterRange3 = p.SegSem.templaterRange3;
            setting.Sem_templaterRange4 = p.SegSem.templaterRange4;
            setting.Obw_OccupiedBandwidthRatio = p.SegObw.OccupiedBandwidthRatio;
            setting.Mod_GraphType = p.SegMa.GraphType.SelectedValue().ToString();
            setting.Mod_Unit = p.SegMa.Unit.SelectedValue().ToString();

            // The file is written only after every field has been filled, so a failure while
            // reading any control means nothing is written.
            setting.SaveFile(filename);
        }

        /// <summary>
        /// Reads filename and applies each stored value to panel p. If the reader returns null, the
        /// method returns at once and the panel is unchanged.
        /// </summary>
        public static void Load(string filename, PanelLte p)
        {
            var setting = CvXmlSerializer.ReadFile<LteSettings>(filename);
            if (setting == null) return;
             
            // Same model split as in Save. For other model numbers, the port controls are not
            // touched.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                p.SegPort00.InputPort.SelectItemByValue(setting.LteInputPort);
                p.SegPort00.OutputPort.SelectItemByValue(setting.LteOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both flags are set before the port controls change and are not cleared in this
                // method.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;

                p.SegPort.InputPort.SelectItemByValue(setting.LteInputPort);


                // LteOutputPort must be non-null here. A value with no comma yields one element;
                // any comma means Broadcast. For example, "PORT1,PORT4" yields two elements.
                string[] tParseSplit = setting.LteOutputPort.Split(',');

                // All twelve port flags are cleared first, so only the ports named in the file end
                // up true.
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


                if (tParseSplit.Length == 1)
                {
                    if (setting.LteOutputPort == "OFF")
                    {
                        //Off 
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // A value in "Port n" form is applied as is and then normalized to "PORTn"
                        // so the switch below can match it. Either way, SetOutputPort finally
                        // receives the "Port n" form. For example, "PORT3" becomes
                        // SetOutputPort("Port 3").
                        if (setting.LteOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(setting.LteOutputPort);
                            setting.LteOutputPort = setting.LteOutputPort.Replace("Port ", "PORT");
                        }
                        //Normal
                        p.SegPort.SetOutputPort(setting.LteOutputPort.Replace("PORT", "Port "));
                    }
                    // A single port sets its one flag. "OFF" matches no case, so all flags stay
                    // false.
                    switch (setting.LteOutputPort)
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
                        case "Off": break;
                    }
                }
                else
                {
                    //Broadcast
                    p.SegPort.SetOutputPort("Broadcast");

                    //PORT Parse 
                    foreach (string tPort in tParseSplit)
                    {
                        // Each element sets its own flag. With "PORT1,PORT4", port1 and port4
                        // become true. Elements not spelled exactly "PORTn", such as " PORT2" with
                        // a leading space, are ignored.
                        switch (tPort)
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

            // The remaining values are applied in the same grouping as Save writes them.
            p.UpLinkChannel = setting.UpLinkChannel;
            p.DownlinkChannel = setting.DownlinkChannel;

            p.Cbw.SelectItemByValue(setting.Cbw);
            p.InputLevel = setting.InputLevel;
            p.Frequency = setting.Frequency;
            p.FrameStructure.SelectItemByValue(setting.FrameStructure);
            p.UlRmcConfiguration.SelectItemByValue(setting.UlRmcConfiguration);
            p.UlRmcModulation.SelectItemByValue(setting.UlRmcModulation);
            p.UlRmcNumberOfRB = setting.UlRmcNumberOfRb;
            p.UlRmcStartingRB = setting.UlRmcStartingRb;
            p.NrbCqi = setting.NrbCqi;
            // Int values are passed straight to SelectItemByValue, mirroring the ToInt conversion
            // in Save.
            p.SCFDMASymbolPosition.SelectItemByValue(setting.ScFdmaSymbolPosition);
            p.LongSpanSearch = setting.LongSpanSearch;
            p.GroupHopping = setting.GroupHopping;
            p.TriggerLevel.SelectItemByValue(setting.TriggerLevel);
            p.TriggerTimeout.SelectItemByValue(setting.TriggerTimeout);

            p.CellID = setting.CellID;
            p.CyclicShift.SelectItemByValue(setting.CyclicShift);
            p.DeltaSS = setting.DeltaSS;
            p.UlAdditionalSpectrumEmission.SelectItemByValue(setting.UlAdditionalSpectrumEmission);

            // Same version check as Save. If the file came from below the threshold but the
            // current version meets it, the default values (0 or null) stored for these fields are
            // still applied to the panel.
            if (p.checkAplVer() >= p.VER_02_08_37B)
            {
                p.UpLinkChannel_SCC1 = setting.UpLinkChannel_SCC1; ;
                p.Cbw_SCC1.SelectItemByValue(setting.Cbw_SCC1);
                p.InputLevel_SCC1 = setting.InputLevel_SCC1;
                p.Frequency_SCC1 = setting.Frequency_SCC1;
                p.FrameStructure_SCC1.SelectItemByValue(setting.FrameStructure_SCC1);
                p.UlRmcModulation_SCC1.SelectItemByValue(setting.UlRmcModulation_SCC1);
                p.UlRmcNumberOfRB_SCC1 = setting.UlRmcNumberOfRb_SCC1;
                p.UlRmcStartingRB_SCC1 = setting.UlRmcStartingRb_SCC1;
                p.CellID_SCC1 = setting.CellID_SCC1;
                p.TriggerDelay = setting.TriggerDelay;
                p.TriggerSource.SelectItemByValue(setting.TriggerSource);
                p.LossTable_SCC1.SelectItemByValue(setting.LossTable_SCC1);
                p.ChCoding.SelectItemByValue(setting.ChCoding);
                p.UplinkDownlinkConfiguration.SelectItemByValue(setting.UplinkDownlinkConfiguration);
                p.MeasurementCarrier.SelectItemByValue(setting.MeasurementCarrier);
                p.OperationBand_SCC1 = setting.Mod_OperationBand_SCC1;
                p.FrequencyInbandLeak.SelectItemByValue(setting.Mod_FrequencyInbandLeak);
                p.TemplateInbandLeak_SCC1.SelectItemByValue(setting.Mod_TemplateInbandLeak_SCC1);

                p.SegSemTemp.templaterRange1_IntraCont = setting.Sem_templaterRange1_IntraCont;
                p.SegSemTemp.templaterRange2_IntraCont = setting.Sem_templaterRange2_IntraCont;
                p.SegSemTemp.templaterRange3_IntraCont = setting.Sem_templaterRange3_IntraCont;
                p.SegSemTemp.templaterRange4_IntraCont = setting.Sem_templaterRange4_IntraCont;
                p.SegSemTemp.templaterRange5_IntraCont = setting.Sem_templaterRange5_IntraCont;
                p.SegSemTemp.templaterRange6_IntraCont = setting.Sem_templaterRange6_IntraCont;

            }
            // Restores the VSG segment from the inherited part of the settings before the
            // measurement segments are filled.
            setting.FillVsgSettings(p.SegVsg);
            p.SegAvg.PwrEnable = setting.Measurement_PmEnable;
            p.SegAvg.ModEnable = setting.Measurement_MaEnable;
            p.SegAvg.AclrEnable = setting.Measurement_AclrEnable;
            p.SegAvg.ObwEnable = setting.Measurement_ObwEnable;
            p.SegAvg.SemEnable = setting.Measurement_SemEnable;
            p.SegAvg.PwrAvgCount = setting.Measurement_PmAvg;
            p.SegAvg.ModAvgCount = setting.Measurement_MaAvg;
            p.SegAvg.AclrAvgCount = setting.Measurement_AclrAvg;
            p.SegAvg.ObwAvgCount = setting.Measurement_ObwAvg;
            p.SegAvg.SemAvgCount = setting.Measurement_SemAvg;
            p.SegSem.templaterRange1 = setting.Sem_templaterRange1;
            p.SegSem.templaterRange2 = setting.Sem_templaterRange2;
            p.SegSem.templaterRange3 = setting.Sem_templaterRange3;
            p.SegSem.templaterRange4 = setting.Sem_templaterRange4;
            p.SegObw.OccupiedBandwidthRatio = setting.Obw_OccupiedBandwidthRatio;
            p.SegMa.GraphType.SelectItemByValue(setting.Mod_GraphType);
            p.SegMa.Unit.SelectItemByValue(setting.Mod_Unit);
            // The modulation operation band and selectors are applied last, after SegMa's graph
            // type and unit.
            p.OperationBand = setting.Mod_OperationBand;
            p.TestEnvironment.SelectItemByValue(setting.Mod_TestEnvironment);
            p.TemplateInbandLeak.SelectItemByValue(setting.Mod_TemplateInbandLeak);
        }

        /// <summary>
        /// Assigns chFreq to the panel's VSG segment, then reads that segment into a local settings
        /// object. The object is neither saved nor returned.
        /// </summary>
        public static void SetVsgFreq(PanelLte p, double chFreq)
        {
            var setting = new LteSettings();
            p.SegVsg.Frequency = chFreq;
            setting.ReadVsgSettings(p.SegVsg);
        }
    }
}
