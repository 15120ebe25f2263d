/*
 * Copies the settings of a PanelLtev2x into a serializable settings object and back again. Save
 * builds a fresh object from the panel's segments and writes it with SaveFile. Port fields are
 * taken by model number, and the PSCCH-only fields are taken only when LI_PSCCH is set. Load reads
 * the file through CvXmlSerializer and pushes each value back into the same segments, keeping
 * FlgRendo false until the last value is in. For MU887002A the output port is folded into one
 * string: "OFF", a single "PORTn", or a comma list for Broadcast. Load splits that string again to
 * set the twelve port flags. SetVsgFreq puts a channel-derived frequency on the VSG segment and
 * then runs ReadVsgSettings on it.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    /// <summary>
    /// Each static method creates its own short-lived instance as a carrier. SaveFile,
    /// ReadVsgSettings and the Vsg_ fields written by Save and Load come from CellularSettings.
    /// </summary>
    public class Ltev2xSettings : CellularSettings
    {
        /// <summary>
        /// Save and Load take the file name as a parameter and do not read this constant
        /// themselves.
        /// </summary>
        public const string Filename = "Ltev2x Settings.xml";

        // Analysis
        public string Ltev2x1InputPort;
        /// <summary>
        /// For MU887002A this holds "OFF", one "PORTn", or a comma-separated list for Broadcast.
        /// For MU887000A/MU887001A it holds the selected name of SegPort00.OutputPort. For any
        /// other model Save leaves it null, and Load then leaves the panel's output port untouched.
        /// </summary>
        public string Ltev2x1OutputPort;
        public string ChannelBandwidth;
        public int OperationBand;
        public int UlChannel;
        public double UlFrequency;
        public double UlLevel;
        public int DlChannel;
        public double DlFrequency;
        public double DlLevel;

        // UlRmc
        public OnOffSelector DlOutput;
        public OnOffSelector DlModulation;
        public string RmcConfig;
        public string UlAdditionalSpectrumEmission;
        /// <summary>
        /// Written only when the panel's LI_PSCCH is true, and read back only under the same
        /// condition, so otherwise it stays null.
        /// </summary>
        public string RBAlloc;
        /// <summary>
        /// Carries SegUlRmc.NoOfRB in both directions, despite the different spelling.
        /// </summary>
        public int NoOfBR;
        public int StartingRB;
        public string Modulation;

        // RF Measurement
        public double MeasOffset;
        public string TriggerSource;
        public int TriggerLevel;
        public double TriggerDelay;
        public int TriggerTimeout;
        public double TriggerMGap;
        public OnOffSelector PowerMeas;
        public int PowerMeasAvg;
        public OnOffSelector ModAnalysis;
        public int ModAnalysisAvg;
        public OnOffSelector AclrMeas;
        public int AclrMeasAvg;
        public OnOffSelector ObwMeas;
        public int ObwMeasAvg;
        public OnOffSelector SemMeas;
        public int SemMeasAvg;

        // GraphModulationAnalysis
        public OnOffSelector EvmGraph;
        public OnOffSelector PhaseErrorGraph;
        public OnOffSelector MagErrorGraph;
        public string ModAnaGraphType;
        public string ModAnaSymbolPos;
        public string ModAnaScale;

        // GraphIQConstellation
        public OnOffSelector IqConsteGraph;
        public string IqConsteSymbolPos;

        // GraphModulationAnalysisPSCCH
        public OnOffSelector EvmPSCCHGraph;
        public OnOffSelector PhaseErrorPSCCHGraph;
        public OnOffSelector MagErrorPSCCHGraph;
        /// <summary>
        /// These four PSCCH graph values follow the same LI_PSCCH rule as RBAlloc: filled on save
        /// and applied on load only when it is true.
        /// </summary>
        public string ModAnaPSCCHGraphType;
        public string ModAnaPSCCHSymbolPos;
        public string ModAnaPSCCHScale;

        // GraphIQConstellationPSCCH
        public OnOffSelector IqConstePSCCHGraph;
        public string IqConstePSCCHSymbolPos;

        // GraphInBandEmissions
        public OnOffSelector InBandEmiGraph;
        public string IbeGraphType;
        public string IbeScale;
        public string IbeUnit;

        // GraphSpectrumFlatness
        public OnOffSelector SpectFlatGraph;
        public string SpectFlatGraphType;
        public string SpectFlatScale;

        // GraphSpectrumEmissionMask
        public OnOffSelector ObwGraph;
        public OnOffSelector SemGraph;

        /// <summary>
        /// Every field starts at its default on the new instance. A field whose branch is skipped
        /// (an unmatched model, LI_PSCCH false) is written to the file as its default.
        /// </summary>
        public static void Save(PanelLtev2x p, string filename)
        {
            Ltev2xSettings s = new Ltev2xSettings();

            // Analysis
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // The two older models use the SegPort00 segment. MU887002A uses SegPort, which
                // has a separate Broadcast form.
                s.Ltev2x1InputPort = p.SegPort00.InputPort.SelectedName();
                s.Ltev2x1OutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                s.Ltev2x1InputPort = p.SegPort.InputPort.SelectedName();
                // The comparisons are exact, so a panel value other than "Off" or "Broadcast"
                // falls to the single-port branch.
                if (p.SegPort.LteV2XOutputPort == "Off")
                {
                    // Stored in upper case. Load compares against "OFF" to pick the Off case
                    // before any port parsing.
                    s.Ltev2x1OutputPort = "OFF";
                }
                else if (p.SegPort.LteV2XOutputPort == "Broadcast")
                {
                    // Fills the field directly through the out parameter. The next line then
                    // overwrites it with a trimmed copy.
                    p.SegPort.OutputPortForm.Get_OutputPort(out s.Ltev2x1OutputPort);
                    // Drops the first character of the string returned by Get_OutputPort. The
                    // result is split on ',' by Load, where more than one token selects Broadcast.
                    // A string shorter than one character would make Substring throw.
                    s.Ltev2x1OutputPort = s.Ltev2x1OutputPort.Substring(1);
                }
                else
                {
                    // Normalises the display form to the stored form, e.g. "Port 3" becomes
                    // "PORT3". Load reverses this with Replace("PORT", "Port ").
                    s.Ltev2x1OutputPort = p.SegPort.LteV2XOutputPort.Replace("Port ", "PORT");
                }
            }
            // Combo-box values are stored through SelectedName and restored mostly by
            // SelectItemByValue. Numeric and OnOffSelector values are copied as they are.
            s.ChannelBandwidth = p.SegBand.ChannelBandwidth.SelectedName();
            s.OperationBand = p.SegBand.OperationBand;
            s.UlChannel = p.SegUplinkFreqLevel.UlChannel;
            s.UlFrequency = p.SegUplinkFreqLevel.UlFrequency;
            s.UlLevel = p.SegUplinkFreqLevel.UlLevel;
            s.DlChannel = p.SegDownlinkFreqLevel.DlChannel;
            s.DlFrequency = p.SegDownlinkFreqLevel.DlFrequency;
            s.DlLevel = p.SegDownlinkFreqLevel.DlLevel;
            s.DlOutput = p.SegDownlinkFreqLevel.DlOutput;
            s.DlModulation = p.SegDownlinkFreqLevel.DlModulation;

            // UlRmc
            s.RmcConfig = p.SegSignal.RmcConfig.SelectedName();
            s.UlAdditionalSpectrumEmission = p.SegSignal.UlAdditionalSpectrumEmission.SelectedName();
            // Only read when LI_PSCCH is set, matching the guarded restore in Load.
            if (p.LI_PSCCH)
            {
                s.RBAlloc = p.SegSignal.RBAlloc.SelectedName();
            }
            s.NoOfBR = p.SegUlRmc.NoOfRB;
            s.StartingRB = p.SegUlRmc.StartingRB;
            s.Modulation = p.SegUlRmc.UlRmcModulation.SelectedName();

            // RF Measurement
            s.MeasOffset = p.SegTxMeasurement.MeasOffset;
            s.TriggerSource = p.SegTrigger.TriggerSource.SelectedName();
            s.TriggerLevel = p.SegTrigger.TriggerLevel;
            s.TriggerDelay = p.SegTrigger.TriggerDelay;
            s.TriggerTimeout = p.SegTrigger.TriggerTimeout;
            s.TriggerMGap = p.SegTrigger.TriggerMGap;
            // These three waveform selections go into the inherited Vsg_ fields. Load restores
            // them by display text through each selector's own method.
            s.Vsg_SelectWaveformToLoad = p.SegArbLtev2x.WaveformList.SelectedName();
            s.Vsg_SelectWaveform = p.SegArbLtev2x.FileSelector.SelectedName();
            s.Vsg_SelectPatternFromWaveform = p.SegArbLtev2x.PatternSelector.SelectedName();
            s.PowerMeas = p.SegMeasurement.PowerMeas;
            s.PowerMeasAvg = p.SegMeasurement.PowerMeasAvg;
            s.ModAnalysis = p.SegMeasurement.ModAnalysis;
            s.ModAnalysisAvg = p.SegMeasurement.ModAnalysisAvg;
            s.AclrMeas = p.SegMeasurement.AclrMeas;
            s.AclrMeasAvg = p.SegMeasurement.AclrMeasAvg;
            s.ObwMeas = p.SegMeasurement.ObwMeas;
            s.ObwMeasAvg = p.SegMeasurement.ObwMeasAvg;
            s.SemMeas = p.SegMeasurement.SemMeas;
            s.SemMeasAvg = p.SegMeasurement.SemMeasAvg;

            // GraphModulationAnalysis
            s.ModAnaGraphType = p.SegGraphModulationAnalysis.GraphType.SelectedName();
            s.ModAnaSymbolPos = p.SegGraphModulationAnalysis.SymbolPos.SelectedName();
            s.ModAnaScale = p.SegGraphModulationAnalysis.Scale.SelectedName();

            // GraphIQConstellation
            s.IqConsteSymbolPos = p.SegGraphIQConstellation.SymbolPos.SelectedName();

            // GraphModulationAnalysisPSCCH
            if (p.LI_PSCCH)
            {
                // The PSCCH modulation-analysis and IQ-constellation choices are saved only with
                // LI_PSCCH set. Without it they stay null in the file.
                s.ModAnaPSCCHGraphType = p.SegGraphModulationAnalysisPSCCH.GraphType.SelectedName();
                s.ModAnaPSCCHSymbolPos = p.SegGraphModulationAnalysisPSCCH.SymbolPos.SelectedName();
                s.ModAnaPSCCHScale = p.SegGraphModulationAnalysisPSCCH.Scale.SelectedName();
                // GraphIQConstellationPSCCH
                s.IqConstePSCCHSymbolPos = p.SegGraphIQConstellationPSCCH.SymbolPos.SelectedName();
            }

            // GraphInBandEmissions
            s.IbeGraphType = p.SegGraphInBandEmissions.GraphType.SelectedName();
            s.IbeScale = p.SegGraphInBandEmissions.Scale.SelectedName();
            s.IbeUnit = p.SegGraphInBandEmissions.Unit.SelectedName();

            // GraphSpectrumFlatness
            s.SpectFlatGraphType = p.SegGraphSpectrumFlatness.GraphType.SelectedName();
            s.SpectFlatScale = p.SegGraphSpectrumFlatness.Scale.SelectedName();

            // Writes the whole object, including any fields that this method never set.
            s.SaveFile(filename);
        }

        /// <summary>
        /// Values are applied in roughly the order Save gathered them. The port selection comes
        /// first, before band, frequency and signal settings.
        /// </summary>
        public static void Load(string filename, PanelLtev2x p)
        {
            // ロードにトライ
            Ltev2xSettings s = CvXmlSerializer.ReadFile<Ltev2xSettings>(filename);
            // A null result from ReadFile ends the load at once, before FlgRendo is touched, so
            // the panel keeps all its current values.
            if (s == null)
            {
                return;
            }
            // Cleared before the first panel write and set back only after the last, so the whole
            // restore runs with FlgRendo false.
            p.FlgRendo = false;

            // Analysis
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // Input and output are both restored by value here, because Save stored both as
                // SelectedName for these models.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, s.Ltev2x1InputPort);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, s.Ltev2x1OutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both flags are raised on SegPort before its input and output selections change.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.InputPort, s.Ltev2x1InputPort);
            }
            // The model check repeats the earlier branch, so MU887000A/MU887001A files never enter
            // the port-flag code.
            if (p.MODEL_NUMBER == "MU887002A" && s.Ltev2x1OutputPort != null)
            {
                // A single token means one port or "OFF". More than one means Broadcast to each
                // listed port. A null value, as saved for other models, leaves the output port as it is.
                string[] OutputPort = s.Ltev2x1OutputPort.Split(',');
                // All twelve flags are cleared first, so only the ports named in the saved string
                // end up true. For "OFF" or an unrecognised token, all twelve stay false.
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
                // The length of the split array decides the mode. One token means Off or one port;
                // two or more mean Broadcast.
                if (OutputPort.Length == 1)
                {
                    // Matches only the exact upper-case "OFF" that Save writes.
                    if (s.Ltev2x1OutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // A value in display form such as "Port 3" is applied as it is, then
                        // converted to "PORT3" so the switch below can match it.
                        if (s.Ltev2x1OutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(s.Ltev2x1OutputPort);
                            s.Ltev2x1OutputPort = s.Ltev2x1OutputPort.Replace("Port ", "PORT");
                        }
                        // Converts back to display form, e.g. "PORT3" becomes "Port 3". For a
                        // value that was already in display form, this repeats the same
                        // SetOutputPort call.
                        p.SegPort.SetOutputPort(s.Ltev2x1OutputPort.Replace("PORT", "Port "));
                    }
                    // Matching is exact and case-sensitive. Only "PORT1" through "PORT12" set a
                    // flag, and "OFF" ends in default with nothing set.
                    switch (s.Ltev2x1OutputPort)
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
                        // Lands in the same place as default: no flag is set.
                        case "Off":
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Example: "PORT1,PORT5" splits into two tokens, so the mode becomes Broadcast
                    // and only port1 and port5 end up true.
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string port in OutputPort)
                    {
                        // Tokens are not trimmed, so " PORT2" (with a space) or an empty token
                        // from a doubled comma matches no case and sets nothing.
                        switch (port)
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
            // These restores do not depend on model or LI_PSCCH. They run for every file that
            // loaded.
            ExSpecificAnalysisControl.SelectItemByValue(p.SegBand.ChannelBandwidth, s.ChannelBandwidth);
            p.SegBand.OperationBand = s.OperationBand;
            p.SegUplinkFreqLevel.UlChannel = s.UlChannel;
            p.SegUplinkFreqLevel.UlFrequency = s.UlFrequency;
            p.SegUplinkFreqLevel.UlLevel = s.UlLevel;
            p.SegDownlinkFreqLevel.DlChannel = s.DlChannel;
            p.SegDownlinkFreqLevel.DlFrequency = s.DlFrequency;
            p.SegDownlinkFreqLevel.DlLevel = s.DlLevel;
            p.SegDownlinkFreqLevel.DlOutput = s.DlOutput;
            p.SegDownlinkFreqLevel.DlModulation = s.DlModulation;

            // UlRmc
            ExSpecificAnalysisControl.SelectItemByValue(p.SegSignal.RmcConfig, s.RmcConfig);
            // Unlike the other combo boxes, this one is matched by display text, while Save stored
            // its SelectedName.
            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegSignal.UlAdditionalSpectrumEmission, s.UlAdditionalSpectrumEmission);
            // A file saved while LI_PSCCH was false holds null here. That value reaches
            // SelectItemByValue only if LI_PSCCH is true at load time.
            if (p.LI_PSCCH)
            {
                ExSpecificAnalysisControl.SelectItemByValue(p.SegSignal.RBAlloc, s.RBAlloc);
            }
            // Field name as stored (NoOfBR) maps to the panel's NoOfRB.
            p.SegUlRmc.NoOfRB = s.NoOfBR;
            p.SegUlRmc.StartingRB = s.StartingRB;
            ExSpecificAnalysisControl.SelectItemByValue(p.SegUlRmc.UlRmcModulation, s.Modulation);

            // RF Measurement
            p.SegTxMeasurement.MeasOffset = s.MeasOffset;
            ExSpecificAnalysisControl.SelectItemByValue(p.SegTrigger.TriggerSource, s.TriggerSource);
            p.SegTrigger.TriggerLevel = s.TriggerLevel;
            p.SegTrigger.TriggerDelay = s.TriggerDelay;
            p.SegTrigger.TriggerTimeout = s.TriggerTimeout;
            p.SegTrigger.TriggerMGap = s.TriggerMGap;
            // Restored in list, file, pattern order, the same order Save read them.
            p.SegArbLtev2x.WaveformList.SelectItemByDisplayText(s.Vsg_SelectWaveformToLoad);
            p.SegArbLtev2x.FileSelector.SelectItemByDisplayText(s.Vsg_SelectWaveform);
            p.SegArbLtev2x.PatternSelector.SelectItemByDisplayText(s.Vsg_SelectPatternFromWaveform);
            p.SegMeasurement.PowerMeas = s.PowerMeas;
            p.SegMeasurement.PowerMeasAvg = s.PowerMeasAvg;
            p.SegMeasurement.ModAnalysis = s.ModAnalysis;
            p.SegMeasurement.ModAnalysisAvg = s.ModAnalysisAvg;
            p.SegMeasurement.AclrMeas = s.AclrMeas;
            p.SegMeasurement.AclrMeasAvg = s.AclrMeasAvg;
            p.SegMeasurement.ObwMeas = s.ObwMeas;
            p.SegMeasurement.ObwMeasAvg = s.ObwMeasAvg;
            p.SegMeasurement.SemMeas = s.SemMeas;
            p.SegMeasurement.SemMeasAvg = s.SemMeasAvg;

            // GraphModulationAnalysis
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysis.GraphType, s.ModAnaGraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysis.SymbolPos, s.ModAnaSymbolPos);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysis.Scale, s.ModAnaScale);

            // GraphIQConstellation
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphIQConstellation.SymbolPos, s.IqConsteSymbolPos);

            // GraphModulationAnalysisPSCCH
            if (p.LI_PSCCH)
            {
                // Guarded by the same flag as on save, so the PSCCH graph controls are left alone
                // when LI_PSCCH is false.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysisPSCCH.GraphType, s.ModAnaPSCCHGraphType);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysisPSCCH.SymbolPos, s.ModAnaPSCCHSymbolPos);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysisPSCCH.Scale, s.ModAnaPSCCHScale);
                // GraphIQConstellationPSCCH
                ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphIQConstellationPSCCH.SymbolPos, s.IqConstePSCCHSymbolPos);
            }
            // GraphInBandEmissions
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissions.GraphType, s.IbeGraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissions.Scale, s.IbeScale);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissions.Unit, s.IbeUnit);

            // GraphSpectrumFlatness
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphSpectrumFlatness.GraphType, s.SpectFlatGraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphSpectrumFlatness.Scale, s.SpectFlatScale);

            // Raised only on a normal return after every value above has been applied.
            p.FlgRendo = true;
        }

        // ch から計算した周波数を VSG にセットする.
        public static void SetVsgFreq(PanelLtev2x p, double chFreq)
        {
            // The instance is local and not returned. Only what ReadVsgSettings does with p.SegVsg
            // lasts beyond this call.
            Ltev2xSettings s = new Ltev2xSettings();
            // Set before ReadVsgSettings runs, so that call sees the new frequency on the segment.
            p.SegVsg.Frequency = chFreq;
            s.ReadVsgSettings(p.SegVsg);
        }
    }
}
