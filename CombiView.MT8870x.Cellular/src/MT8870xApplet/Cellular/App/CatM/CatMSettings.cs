/*
 * Saves and restores the state of a PanelCatM as an XML settings file. Save copies values from the
 * panel's segments into a new CatMSettings and writes it through the inherited SaveFile. Load
 * reads a file with ReadFile and pushes each value back into the same segments, with the panel's
 * FlgRendo cleared while it does so. Port handling depends on the panel's model number. MU887000A
 * and MU887001A use SegPort00. MU887002A uses SegPort, whose output can be off, a single port, or
 * a broadcast set of ports kept as a comma-separated list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    /// <summary>
    /// Every public field becomes an XML element named after the field, so the field names are the
    /// file format, and a renamed field no longer picks up its value from existing files.
    /// </summary>
    public class CatMSettings : CellularSettings
    {
        /// <summary>
        /// This hides the empty base constant. Code that names CatMSettings.Filename gets this file
        /// name, while CvXmlSerializer.Filename stays empty.
        /// </summary>
        public const string Filename = "CatM1 Settings.xml";


        /// <summary>
        /// For MU887002A the output is saved as "OFF", as "PORTn", or as a comma-separated
        /// broadcast list. For models other than the three handled, both fields stay null and
        /// XmlSerializer leaves them out of the file.
        /// </summary>
        public string CatM1InputPort;
        public string CatM1OutputPort;

        //Band
        public string FrameStructure;
        public string DuplexMode;
        public string ChannelBandwidth;
        public int OperationBand;

        //UL
        public int UlChannel;
        public double UlFrequency;
        public double UlLevel;

        //DL
        public int DlChannel;
        public double DlFrequency;
        public double DlLevel;
        public double DlLevelNB;
        public OnOffSelector DlOutput;
        public OnOffSelector DlModulation;

        //Signalling
        public string ChannelCoding;
        public string RmcConfig;
        public OnOffSelector GroupHopping;
        public int nRBCQI;
        public string UlAdditionalSpectrumEmission;
        public int NarrowbandIndex;
        /// <summary>
        /// This field holds SegUlRmc.NoOfRB under its own name, which is the element name the file
        /// uses.
        /// </summary>
        public int NoOfBR;
        public int StartingRB;
        public string Modulation;
        public OnOffSelector FreqHopping;

        //BaseStation Identity
        public int CellId;
        public int DeltaSs;

        //TxMeasurement
        public OnOffSelector RbSearch;
        public string CyclicShift; 
        public string CarrierLeakFreq;

        //Triggering
        public string TriggerSource;
        public int TriggerLevel;
        public double TriggerDelay;
        public int TriggerTimeout;

        //Measurement
        public OnOffSelector PowerMeas; public int PowerMeasAvg;
        public OnOffSelector ModAnalysis; public int ModAnalysisAvg;
        public OnOffSelector AclrMeas; public int AclrMeasAvg;
        public OnOffSelector ObwMeas; public int ObwMeasAvg;
        public OnOffSelector SemMeas; public int SemMeasAvg;

        //Graph
        public OnOffSelector EvmGraph;
        public OnOffSelector PhaseErrorGraph;
        public OnOffSelector MagErrorGraph;
        public string ModAnaGraphType;
        public string ModAnaSymbolPos;
        public string ModAnaScale;
        public OnOffSelector IqConsteGraph;
        public string IqConsteSymbolPos;
        public OnOffSelector InBandEmiGraph;
        public string IbeGraphType;
        public string IbeScale;
        public string IbeUnit;
        public OnOffSelector SpectFlatGraph;
        public string SpectFlatGraphType;
        public string SpectFlatScale;
        public OnOffSelector ObwGraph;
        public OnOffSelector SemGraph;

        public static void Save(PanelCatM p, string filename)
        {
            // The instance is new, so every field not assigned below is written with its initial
            // value.
            var serializer = new CatMSettings();

            //Port Selection
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // For MU887000A and MU887001A, both ports are taken from SegPort00 as the selected
                // item names.
                serializer.CatM1InputPort = p.SegPort00.InputPort.SelectedName();
                serializer.CatM1OutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // For MU887002A the input port is taken from SegPort by name, and the output port
                // is turned into one of the three stored forms below.
                serializer.CatM1InputPort = p.SegPort.InputPort.SelectedName();

                // SegPort.OutputPort is compared as a string against the panel texts "Off" and
                // "Broadcast". Off is stored upper-case as "OFF", which is the exact text Load
                // tests for.
                if (p.SegPort.OutputPort == "Off")
                {
                    serializer.CatM1OutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    // In broadcast mode the port list comes from the output-port form. Its first
                    // character is dropped before storing, and Load splits the rest on commas. An
                    // empty string from the form makes Substring throw, because the length would
                    // be -1.
                    p.SegPort.OutputPortForm.Get_OutputPort(out serializer.CatM1OutputPort);
                    serializer.CatM1OutputPort = serializer.CatM1OutputPort.Substring(1, serializer.CatM1OutputPort.Length - 1);
                }
                else
                {
                    // A single port such as "Port 3" is stored as "PORT3", the spelling that
                    // Load's switch matches.
                    serializer.CatM1OutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }

            //Band
            serializer.FrameStructure = p.SegBand.FrameStructure.SelectedName();
            // List-based segments are saved as the selected item name, and numeric and on/off
            // values are copied directly.
            serializer.DuplexMode = p.SegBand.DuplexMode.SelectedName();
            serializer.ChannelBandwidth = p.SegBand.ChannelBandwidth.SelectedName();
            serializer.OperationBand = p.SegBand.OperationBand;

            //Uplink Freq/Level
            serializer.UlChannel = p.SegUplinkFreqLevel.UlChannel;
            serializer.UlFrequency = p.SegUplinkFreqLevel.UlFrequency;
            serializer.UlLevel = p.SegUplinkFreqLevel.UlLevel;

            //Downlink Freq/Level
            serializer.DlChannel = p.SegDownlinkFreqLevel.DlChannel;
            serializer.DlFrequency = p.SegDownlinkFreqLevel.DlFrequency;
            serializer.DlLevel = p.SegDownlinkFreqLevel.DlLevel;
            serializer.DlLevelNB = p.SegDownlinkFreqLevel.DlLevelNB;
            serializer.DlOutput = p.SegDownlinkFreqLevel.DlOutput;
            serializer.DlModulation = p.SegDownlinkFreqLevel.DlModulation;

            //Signalling
            serializer.ChannelCoding = p.SegSignal.ChannelCoding.SelectedName();
            serializer.RmcConfig = p.SegSignal.RmcConfig.SelectedName();
            serializer.GroupHopping = p.SegSignal.GroupHopping;
            serializer.nRBCQI = p.SegSignal.nRBCQI;
            serializer.UlAdditionalSpectrumEmission = p.SegSignal.UlAdditionalSpectrumEmission.SelectedName();
            serializer.NarrowbandIndex = p.SegUlRmc.NarrowbandIndex;
            serializer.NoOfBR = p.SegUlRmc.NoOfRB;
            serializer.StartingRB = p.SegUlRmc.StartingRB;
            serializer.Modulation = p.SegUlRmc.UlRmcModulation.SelectedName();


            //BaseStationIdentity
            serializer.CellId = p.SegBaseStationIdentity.CellId;
            serializer.DeltaSs = p.SegBaseStationIdentity.DeltaSs;

            //TxMeasurement
            serializer.RbSearch = p.SegTxMeasurement.RbSearch;
            serializer.CyclicShift = p.SegTxMeasurement.CyclicShift.SelectedName();
            serializer.CarrierLeakFreq = p.SegTxMeasurement.CarrierLeakFreq.SelectedName();

            //Triggering
            serializer.TriggerSource = p.SegTrigger.TriggerSource.SelectedName();
            serializer.TriggerLevel = p.SegTrigger.TriggerLevel;
            serializer.TriggerDelay = p.SegTrigger.TriggerDelay;
            serializer.TriggerTimeout = p.SegTrigger.TriggerTimeout;

            //Measurement
            serializer.PowerMeas = p.SegMeasurement.PowerMeas; serializer.PowerMeasAvg = p.SegMeasurement.PowerMeasAvg;
            serializer.ModAnalysis = p.SegMeasurement.ModAnalysis; serializer.ModAnalysisAvg = p.SegMeasurement.ModAnalysisAvg;
            serializer.AclrMeas = p.SegMeasurement.AclrMeas; serializer.AclrMeasAvg = p.SegMeasurement.AclrMeasAvg;
            serializer.ObwMeas = p.SegMeasurement.ObwMeas; serializer.ObwMeasAvg = p.SegMeasurement.ObwMeasAvg;
            serializer.SemMeas = p.SegMeasurement.SemMeas; serializer.SemMeasAvg = p.SegMeasurement.SemMeasAvg;
            //Graph
            serializer.ModAnaGraphType = p.SegGraphModulationAnalysis.GraphType.SelectedName();
            serializer.ModAnaSymbolPos = p.SegGraphModulationAnalysis.SymbolPos.SelectedName();
            serializer.ModAnaScale = p.SegGraphModulationAnalysis.Scale.SelectedName();
            serializer.IqConsteSymbolPos = p.SegGraphIQConstellation.SymbolPos.SelectedName();
            serializer.IbeGraphType = p.SegGraphInBandEmissions.GraphType.SelectedName();
            serializer.IbeScale = p.SegGraphInBandEmissions.Scale.SelectedName();
            serializer.IbeUnit = p.SegGraphInBandEmissions.Unit.SelectedName();
            serializer.SpectFlatGraphType = p.SegGraphSpectrumFlatness.GraphType.SelectedName();
            serializer.SpectFlatScale = p.SegGraphSpectrumFlatness.Scale.SelectedName();

            // SaveFile serializes the runtime type, so the root element is CatMSettings, and the
            // inherited Vsg_ and port fields are written next to the ones filled here.
            serializer.SaveFile(filename);
        }

        public static void Load(string filename, PanelCatM p)
        {
            // ReadFile throws on a missing or malformed file before the panel is touched. If it
            // returns null, the method leaves the panel unchanged.
            var serializer = ReadFile<CatMSettings>(filename);
            if (serializer == null) return;

            // FlgRendo is false while every segment below is updated and becomes true only after
            // the last assignment, so an exception partway through leaves it false.
            p.FlgRendo = false;

            //Load Port Info
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // For MU887000A and MU887001A, both ports are chosen in SegPort00 by the saved
                // strings.
                p.SegPort00.InputPort.SelectItemByValue(serializer.CatM1InputPort);
                p.SegPort00.OutputPort.SelectItemByValue(serializer.CatM1OutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both load flags on SegPort are set before any port is selected on it.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;

                p.SegPort.InputPort.SelectItemByValue(serializer.CatM1InputPort);
            }
            // The output port is restored only for MU887002A and only when the file contained the
            // element. A file without it keeps the panel's current output.
            if (p.MODEL_NUMBER == "MU887002A" && serializer.CatM1OutputPort != null)
            {

                // The saved value is either "OFF", a single port name, or a comma-separated port
                // list from broadcast mode; a file without this element leaves the output port as
                // it is.
                string[] values = serializer.CatM1OutputPort.Split(',');

                // All twelve port flags are cleared first, so afterwards only the ports named in
                // the file are set.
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

                // A single element covers "OFF", a single "PORTn" and the spaced "Port n"
                // spelling. For example, "PORT3" calls SetOutputPort("Port 3") and then sets
                // port3.
                if (values.Length == 1)
                {
                    if (serializer.CatM1OutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // A spaced name such as "Port 3" is applied as it is, then rewritten to
                        // "PORT3" so that the next call and the switch both see the unspaced form.
                        if (serializer.CatM1OutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(serializer.CatM1OutputPort);
                            serializer.CatM1OutputPort = serializer.CatM1OutputPort.Replace("Port ", "PORT");
                        }
                        
                        // This runs for every single value other than "OFF", so a spaced name
                        // reaches SetOutputPort twice with the same text.
                        p.SegPort.SetOutputPort(serializer.CatM1OutputPort.Replace("PORT", "Port "));
                    }
                    // Only the exact strings "PORT1" to "PORT12" set a flag. "OFF", or any other
                    // text, matches no case and leaves all twelve flags false.
                    switch (serializer.CatM1OutputPort)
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
                    }
                }
                else
                {
                    // Two or more elements mean broadcast. For example, "PORT1,PORT5" sets port1
                    // and port5. Split does not trim, so an element such as " PORT5" sets nothing.
                    p.SegPort.SetOutputPort("Broadcast");

                    foreach (string value in values)
                    {
                        switch (value)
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
                        }
                    }
                }
            }

            //Band
            p.SegBand.FrameStructure.SelectItemByValue(serializer.FrameStructure);
            // The list segments are selected by value using the names Save stored, and numeric and
            // on/off values are assigned directly.
            p.SegBand.DuplexMode.SelectItemByValue(serializer.DuplexMode);
            p.SegBand.ChannelBandwidth.SelectItemByValue(serializer.ChannelBandwidth);
            p.SegBand.OperationBand = serializer.OperationBand;

            //Uplink Freq/Level
            p.SegUplinkFreqLevel.UlChannel = serializer.UlChannel;
            p.SegUplinkFreqLevel.UlFrequency = serializer.UlFrequency;
            p.SegUplinkFreqLevel.UlLevel = serializer.UlLevel;

            //Downlink Freq/Level
            p.SegDownlinkFreqLevel.DlChannel = serializer.DlChannel;
            p.SegDownlinkFreqLevel.DlFrequency = serializer.DlFrequency;
            p.SegDownlinkFreqLevel.DlLevel = serializer.DlLevel;
            p.SegDownlinkFreqLevel.DlLevelNB = serializer.DlLevelNB;
            p.SegDownlinkFreqLevel.DlOutput = serializer.DlOutput;
            p.SegDownlinkFreqLevel.DlModulation = serializer.DlModulation;

            //DL RMC Parameter
            p.SegSignal.ChannelCoding.SelectItemByValue(serializer.ChannelCoding);
            p.SegSignal.RmcConfig.SelectItemByValue(serializer.RmcConfig);
            p.SegSignal.GroupHopping = serializer.GroupHopping;
            p.SegSignal.nRBCQI = serializer.nRBCQI;
            // Unlike the other lists in this method, this one is matched by display text rather
            // than by value.
            p.SegSignal.UlAdditionalSpectrumEmission.SelectItemByDisplayText(serializer.UlAdditionalSpectrumEmission);

            p.SegUlRmc.NarrowbandIndex = serializer.NarrowbandIndex;
            // The file's NoOfBR element fills the segment's NoOfRB.
            p.SegUlRmc.NoOfRB = serializer.NoOfBR;
            p.SegUlRmc.StartingRB = serializer.StartingRB;
            p.SegUlRmc.UlRmcModulation.SelectItemByValue(serializer.Modulation);


            //BaseStationIdentity
            p.SegBaseStationIdentity.CellId = serializer.CellId;
            p.SegBaseStationIdentity.DeltaSs = serializer.DeltaSs;

            //TxMeasurement
            p.SegTxMeasurement.RbSearch = serializer.RbSearch;
            p.SegTxMeasurement.CyclicShift.SelectItemByValue(serializer.CyclicShift);
            p.SegTxMeasurement.CarrierLeakFreq.SelectItemByValue(serializer.CarrierLeakFreq);

            //Triggering
            p.SegTrigger.TriggerSource.SelectItemByValue(serializer.TriggerSource);
            p.SegTrigger.TriggerLevel = serializer.TriggerLevel;
            p.SegTrigger.TriggerDelay = serializer.TriggerDelay;
            p.SegTrigger.TriggerTimeout = serializer.TriggerTimeout;

            //Measurements
            p.SegMeasurement.PowerMeas = serializer.PowerMeas; p.SegMeasurement.PowerMeasAvg = serializer.PowerMeasAvg;
            p.SegMeasurement.ModAnalysis = serializer.ModAnalysis; p.SegMeasurement.ModAnalysisAvg = serializer.ModAnalysisAvg;
            p.SegMeasurement.AclrMeas = serializer.AclrMeas; p.SegMeasurement.AclrMeasAvg = serializer.AclrMeasAvg;
            p.SegMeasurement.ObwMeas = serializer.ObwMeas; p.SegMeasurement.ObwMeasAvg = serializer.ObwMeasAvg;
            p.SegMeasurement.SemMeas = serializer.SemMeas; p.SegMeasurement.SemMeasAvg = serializer.SemMeasAvg;

            //Graph
            p.SegGraphModulationAnalysis.GraphType.SelectItemByValue(serializer.ModAnaGraphType);
            p.SegGraphModulationAnalysis.SymbolPos.SelectItemByValue(serializer.ModAnaSymbolPos);
            p.SegGraphModulationAnalysis.Scale.SelectItemByValue(serializer.ModAnaScale);
            p.SegGraphIQConstellation.SymbolPos.SelectItemByValue(serializer.IqConsteSymbolPos);
            p.SegGraphInBandEmissions.GraphType.SelectItemByValue(serializer.IbeGraphType);
            p.SegGraphInBandEmissions.Scale.SelectItemByValue(serializer.IbeScale);
            p.SegGraphInBandEmissions.Unit.SelectItemByValue(serializer.IbeUnit);
            p.SegGraphSpectrumFlatness.GraphType.SelectItemByValue(serializer.SpectFlatGraphType);
            p.SegGraphSpectrumFlatness.Scale.SelectItemByValue(serializer.SpectFlatScale);
            
            p.FlgRendo = true;
        }

        /// <summary>
        /// Writes chFreq into the panel's VSG segment. A new settings object then copies that
        /// segment, including the new frequency, into its Vsg_ fields through ReadVsgSettings.
        /// </summary>
        public static void SetVsgFreq(PanelCatM p, double chFreq)
        {
            CatMSettings serializer = new CatMSettings();
            p.SegVsg.Frequency = chFreq;
            // ReadVsgSettings is protected in CellularSettings, and C# allows this derived class
            // to call it on a CatMSettings instance.
            serializer.ReadVsgSettings(p.SegVsg);
        }
    }
}
