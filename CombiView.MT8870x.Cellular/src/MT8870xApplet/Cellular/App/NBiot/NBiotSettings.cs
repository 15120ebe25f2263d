/*
 * Saves the NB-IoT panel's settings to an XML file and restores them. Save copies values from the
 * panel's segments into a new NBiotSettings and writes it with the inherited SaveFile. Load reads
 * an instance back with CvXmlSerializer.ReadFile and pushes each value into the same segments:
 * list choices are restored by their selected name, and numbers and OnOffSelector values by direct
 * assignment. Port handling depends on the panel's model number: MU887000A and MU887001A use
 * SegPort00, MU887002A uses SegPort with its own output-port text format, and any other model
 * leaves the port fields unset. SetVsgFreq separately writes a channel frequency into the VSG
 * segment.
 */
using System;
using System.Linq;

using System.Windows.Controls;

using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    /// <summary>
    /// Each public field holds one panel value, and Save and Load map them onto panel segment
    /// members by hand, so a new field needs a matching line in both methods or it will not
    /// round-trip.
    /// </summary>
    public class NBiotSettings : CellularSettings
    {
        /// <summary>
        /// Save and Load take their own file path argument and do not read this constant, so
        /// callers must pass it in themselves.
        /// </summary>
        public const string Filename = "NbIot Settings.xml";

        /// <summary>
        /// Holds the selected item name on every supported model; it stays null on models other
        /// than the three checked in Save.
        /// </summary>
        public string NbInputPort;
        /// <summary>
        /// On MU887000A and MU887001A this is the selected item name. On MU887002A it is "OFF", a
        /// single "PORTn" value such as "PORT3", or, for broadcast, a comma-separated list that
        /// Load splits apart.
        /// </summary>
        public string NbOutputPort;

        public OnOffSelector NbGroupHopping;
        public string NbOperationMode;
        public string CoexistingBw;
        public string NbFrameStructure;
        public string DuplexMode;
        /// <summary>
        /// Restored through SegNbIotGen.SetOperationBand rather than by assigning a property,
        /// unlike the other numeric fields.
        /// </summary>
        public int OperationBand;

        public int UlChannel;
        public double UlFrequency;
        public double UlLevel;
        public int DlChannel;
        public string DlFreqOffset;
        public double DlFrequency;
        public double DlLevel;
        public OnOffSelector DlOutput;
        public OnOffSelector DlModulation;

        public string ChannelCoding;
        public string NpuschFormat;
        public string SubcarrierSpacing;
        public string NoOfSubcarrier;
        public int StartingSubcarrier;
        public string NoOfResourceUnits;
        public string Modulation;
        public int CyclicShiftIndex;

        public int NCellId;
        public int DeltaSs;


        public string NbTriggerSource;
        public string NbTriggerLevel;
        /// <summary>
        /// A plain double copied as is, unlike the trigger source, level and timeout, which are
        /// stored as selected item names.
        /// </summary>
        public double NbTriggerDelay;
        public string NbTriggerTimeout;
        
        public OnOffSelector PowerMeas;
        public int PowerMeasAvg;
        public OnOffSelector ModAnalysis;
        public int ModAnalysisAvg;

        public OnOffSelector EvmGraph;
        public OnOffSelector PhaseErrorGraph;
        public OnOffSelector MagErrorGraph;
        public OnOffSelector IqConsteGraph;
        public OnOffSelector InBandEmiGraph;

        public string GraphType;
        public string SymbolPos;

        public int EvmScale;
        public int IbeScale;
        public string IbeUnit;

        public OnOffSelector AclrMeas;
        public int AclrMeasAvg;

        public OnOffSelector ObwMeas;
        public int ObwMeasAvg;

        public OnOffSelector ObwGraph;

        public OnOffSelector SemMeas;
        public int SemMeasAvg;

        public OnOffSelector SemGraph;


        /// <summary>
        /// Builds a new settings object from the panel's current state and writes it to the file.
        /// List controls are stored as their selected name through
        /// ExSpecificAnalysisControl.SelectedName, so Load can select them again by value.
        /// </summary>
        public static void Save(PanelNBiot p, string filename)
        {
            NBiotSettings st = new NBiotSettings();

            // The port segment and its member names differ by model: the first two models use
            // SegPort00.InputPort/OutputPort, MU887002A uses SegPort with a richer output-port
            // choice.
            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                st.NbInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort);
                st.NbOutputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                st.NbInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort.NbInputPort);

                // The UI's "Off" is stored in upper case, and Load checks for exactly "OFF" to
                // restore it.
                if (p.SegPort.NbOutputPort == "Off")
                {
                    st.NbOutputPort = "OFF";
                }
                else if (p.SegPort.NbOutputPort == "Broadcast")
                {
                    // In broadcast mode the port list comes from the output port form rather than
                    // from NbOutputPort.
                    p.SegPort.OutputPortForm.Get_OutputPort(out st.NbOutputPort);
                    // Drops the first character of the string returned by Get_OutputPort; the
                    // remainder is the list that Load later splits on commas into PORTn entries.
                    st.NbOutputPort = st.NbOutputPort.Substring(1);
                }
                else
                {
                    // Turns the UI label into the stored form, e.g. "Port 3" becomes "PORT3" and
                    // "Port 12" becomes "PORT12".
                    st.NbOutputPort = p.SegPort.NbOutputPort.Replace("Port ", "PORT");
                }
            }

            st.NbGroupHopping = p.SegNbIotGen.NbGroupHopping;
            st.NbOperationMode = ExSpecificAnalysisControl.SelectedName(p.SegNbIotGen.NbOperationMode);
            st.CoexistingBw = ExSpecificAnalysisControl.SelectedName(p.SegNbIotGen.CoexistingBw);
            st.NbFrameStructure = ExSpecificAnalysisControl.SelectedName(p.SegNbIotGen.NbFrameStructure);
            st.DuplexMode = ExSpecificAnalysisControl.SelectedName(p.SegNbIotGen.DuplexMode);
            st.OperationBand = p.SegNbIotGen.OperationBand;

            st.UlChannel = p.SegUplinkFreqLevel.UlChannel;
            st.UlFrequency = p.SegUplinkFreqLevel.UlFrequency;
            st.UlLevel = p.SegUplinkFreqLevel.UlLevel;

            st.DlChannel = p.SegDownlinkFreqLevel.DlChannel;
            st.DlFrequency = p.SegDownlinkFreqLevel.DlFrequency;
            st.DlLevel = p.SegDownlinkFreqLevel.DlLevel;
            st.DlOutput = p.SegDownlinkFreqLevel.DlOutput;
            st.DlModulation = p.SegDownlinkFreqLevel.DlModulation;

            st.ChannelCoding = ExSpecificAnalysisControl.SelectedName(p.SegSignal.ChannelCoding);
            st.NpuschFormat = ExSpecificAnalysisControl.SelectedName(p.SegSignal.NpuschFormat);
            st.SubcarrierSpacing = ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.SubcarrierSpacing);
            st.NoOfSubcarrier = ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.NoOfSubcarrier);
            st.StartingSubcarrier = p.SegUlRmc.StartingSubcarrier;
            st.NoOfResourceUnits = ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.NoOfResourceUnits);
            st.Modulation = ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.UlRmcModulation);
            st.CyclicShiftIndex = p.SegUlRmc.CyclicShiftIndex;

            st.NCellId = p.SegBaseStationIdentity.NCellId;
            st.DeltaSs = p.SegBaseStationIdentity.DeltaSs;

            st.NbTriggerSource = ExSpecificAnalysisControl.SelectedName(p.SegTrigger.NbTriggerSource);
            st.NbTriggerLevel = ExSpecificAnalysisControl.SelectedName(p.SegTrigger.NbTriggerLevel);
            st.NbTriggerDelay = p.SegTrigger.NbTriggerDelay;
            st.NbTriggerTimeout = ExSpecificAnalysisControl.SelectedName(p.SegTrigger.NbTriggerTimeout);

            st.PowerMeas = p.SegMeasurement.PowerMeas;
            st.PowerMeasAvg = p.SegMeasurement.PowerMeasAvg;
            st.ModAnalysis = p.SegMeasurement.ModAnalysis;
            st.ModAnalysisAvg = p.SegMeasurement.ModAnalysisAvg;
            st.AclrMeas = p.SegMeasurement.AclrMeas;
            st.AclrMeasAvg = p.SegMeasurement.AclrMeasAvg;
            st.ObwMeas = p.SegMeasurement.ObwMeas;
            st.ObwMeasAvg = p.SegMeasurement.ObwMeasAvg;
            st.SemMeas = p.SegMeasurement.SemMeas;
            st.SemMeasAvg = p.SegMeasurement.SemMeasAvg;

            st.GraphType = ExSpecificAnalysisControl.SelectedName(p.SegModulationAnalysis.GraphType);
            st.SymbolPos = ExSpecificAnalysisControl.SelectedName(p.SegModulationAnalysis.SymbolPos);
            st.IbeUnit = ExSpecificAnalysisControl.SelectedName(p.SegModulationAnalysis.IbeUnit);

            // The file is written only after every field has been filled, through the inherited
            // SaveFile.
            st.SaveFile(filename);
        }


        /// <summary>
        /// Reads the file and applies each stored value to the panel. It returns early if the file
        /// yields no object. The port section runs first, and the other segments are then set in
        /// the same order Save reads them.
        /// </summary>
        public static void Load(string filename, PanelNBiot p)
        {
            NBiotSettings st = CvXmlSerializer.ReadFile<NBiotSettings>(filename);

            // A null result leaves every panel control unchanged.
            if (st == null)
            {
                return;
            }
            
            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, st.NbInputPort);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, st.NbOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both SegPort flags are raised before any port selection changes, so SegPort's
                // own handlers can tell that these changes come from a load.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.NbInputPort, st.NbInputPort);
            }
            // For MU887002A the output port is rebuilt from the stored text. A missing value skips
            // the whole block, so the port flags and the output selection keep their current
            // state.
            if (p.MODEL_NUMBER == "MU887002A" && st.NbOutputPort != null)
            {

                // A single element means one port or OFF; more than one element means a broadcast
                // list such as "PORT1,PORT3". A null NbOutputPort leaves the output port as it is.
                string[] arrOutput = st.NbOutputPort.Split(',');

                // All twelve port flags are cleared first, so afterwards only the ports named in
                // the file are set.
                p.SegPort.port1 = false; p.SegPort.port2 = false; p.SegPort.port3 = false; p.SegPort.port4 = false;
                p.SegPort.port5 = false; p.SegPort.port6 = false; p.SegPort.port7 = false; p.SegPort.port8 = false;
                p.SegPort.port9 = false; p.SegPort.port10 = false; p.SegPort.port11 = false; p.SegPort.port12 = false;

                // A single element is either "OFF" or one port name; anything longer is handled as
                // broadcast below.
                if (arrOutput.Length == 1)
                {
                    
                    // For "OFF" the switch below reaches its default, so no port flag is set.
                    if (st.NbOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // Also accepts the "Port n" label form. For "Port 3", SetOutputPort
                        // receives "Port 3", st.NbOutputPort becomes "PORT3", and the next line
                        // passes "Port 3" again.
                        if (st.NbOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(st.NbOutputPort);
                            st.NbOutputPort = st.NbOutputPort.Replace("Port ", "PORT");
                        }

                        // Converts the stored form back to the label form, e.g. "PORT10" becomes
                        // "Port 10". This runs for both input forms.
                        p.SegPort.SetOutputPort(st.NbOutputPort.Replace("PORT", "Port "));
                    }

                    // Matches the normalized "PORTn" text, so both input forms end up setting the
                    // same flag.
                    switch (st.NbOutputPort)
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
                    // Puts the output in broadcast mode, then sets one flag per listed port. For
                    // "PORT2,PORT12", port2 and port12 are set and the other ten stay cleared. An
                    // element that matches no case sets no flag.
                    p.SegPort.SetOutputPort("Broadcast");

                    foreach (string str in arrOutput)
                    {
                        switch (str)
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

            // The remaining values apply to every model, regardless of the port handling above.
            p.SegNbIotGen.NbGroupHopping = st.NbGroupHopping;
            ExSpecificAnalysisControl.SelectItemByValue(p.SegNbIotGen.NbOperationMode, st.NbOperationMode);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegNbIotGen.CoexistingBw, st.CoexistingBw);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegNbIotGen.NbFrameStructure, st.NbFrameStructure);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegNbIotGen.DuplexMode, st.DuplexMode);
            p.SegNbIotGen.SetOperationBand(st.OperationBand);

            // Channel, frequency and level are assigned separately, each to its own property.
            p.SegUplinkFreqLevel.UlChannel = st.UlChannel;
            p.SegUplinkFreqLevel.UlFrequency = st.UlFrequency;
            p.SegUplinkFreqLevel.UlLevel = st.UlLevel;

            p.SegDownlinkFreqLevel.DlChannel = st.DlChannel;
            p.SegDownlinkFreqLevel.DlFrequency = st.DlFrequency;
            p.SegDownlinkFreqLevel.DlLevel = st.DlLevel;
            p.SegDownlinkFreqLevel.DlOutput = st.DlOutput;
            p.SegDownlinkFreqLevel.DlModulation = st.DlModulation;

            // Each SelectItemByValue call selects the entry whose value equals the stored name,
            // the reverse of SelectedName in Save.
            ExSpecificAnalysisControl.SelectItemByValue(p.SegSignal.ChannelCoding, st.ChannelCoding);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegSignal.NpuschFormat, st.NpuschFormat);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegUlRmc.SubcarrierSpacing, st.SubcarrierSpacing);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegUlRmc.NoOfSubcarrier, st.NoOfSubcarrier);
            p.SegUlRmc.StartingSubcarrier = st.StartingSubcarrier;
            ExSpecificAnalysisControl.SelectItemByValue(p.SegUlRmc.NoOfResourceUnits, st.NoOfResourceUnits);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegUlRmc.UlRmcModulation, st.Modulation);
            p.SegUlRmc.CyclicShiftIndex = st.CyclicShiftIndex;

            p.SegBaseStationIdentity.NCellId = st.NCellId;
            p.SegBaseStationIdentity.DeltaSs = st.DeltaSs;

            ExSpecificAnalysisControl.SelectItemByValue(p.SegTrigger.NbTriggerSource, st.NbTriggerSource);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegTrigger.NbTriggerLevel, st.NbTriggerLevel);
            p.SegTrigger.NbTriggerDelay = st.NbTriggerDelay;
            ExSpecificAnalysisControl.SelectItemByValue(p.SegTrigger.NbTriggerTimeout, st.NbTriggerTimeout);


            // The measurement switches and their averaging counts are restored by plain
            // assignment, in the same pairs Save stored them.
            p.SegMeasurement.PowerMeas = st.PowerMeas;
            p.SegMeasurement.PowerMeasAvg = st.PowerMeasAvg;
            p.SegMeasurement.ModAnalysis = st.ModAnalysis;
            p.SegMeasurement.ModAnalysisAvg = st.ModAnalysisAvg;
            p.SegMeasurement.AclrMeas = st.AclrMeas;
            p.SegMeasurement.AclrMeasAvg = st.AclrMeasAvg;
            p.SegMeasurement.ObwMeas = st.ObwMeas;
            p.SegMeasurement.ObwMeasAvg = st.ObwMeasAvg;
            p.SegMeasurement.SemMeas = st.SemMeas;
            p.SegMeasurement.SemMeasAvg = st.SemMeasAvg;


            // These three controls belong to SegmentModulationAnalysis and are selected last.
            ExSpecificAnalysisControl.SelectItemByValue(p.SegModulationAnalysis.GraphType, st.GraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegModulationAnalysis.SymbolPos, st.SymbolPos);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegModulationAnalysis.IbeUnit, st.IbeUnit);
        }

        /// <summary>
        /// Writes chFreq into the VSG segment's Frequency, then has a new local settings object
        /// read the VSG segment through the inherited ReadVsgSettings. That object exists only
        /// within this call.
        /// </summary>
        public static void SetVsgFreq(PanelNBiot p, double chFreq)
        {
            NBiotSettings st = new NBiotSettings();
            p.SegVsg.Frequency = chFreq;
            st.ReadVsgSettings(p.SegVsg);
        }
    }

}
