/*
 * Saves and restores the LTE panel's settings as a file. Save copies values from a PanelLte into a
 * new LteSettings and writes it with SaveFile; Load reads one with CvXmlSerializer.ReadFile and
 * pushes each value back into the panel. Combo boxes are stored as their selected text and
 * reselected by display text, while numbers and OnOffSelector values are copied directly. Port
 * settings depend on the panel's MODEL_NUMBER, and the MU887002A output port uses its own text
 * format, which Load parses back into twelve port flags. Component-carrier values are restored
 * with ForciblySetting held true until the final ChkTestModeToEnableComboBox call.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
{
    /// <summary>
    /// The public fields are what gets written and read; Save sets only part of them, so any field
    /// it does not touch keeps its default value in a saved file.
    /// </summary>
    public class LteSettings : SmallCellSettings
    {
        /// <summary>
        /// Default file name for saved LTE settings; Save and Load themselves take the path from
        /// the caller.
        /// </summary>
        public const string Filename = "3G LTE FDD DL Settings.xml";

        /// <summary>
        /// Input port: the selected name of SegPort00.InputPort for MU887000A and MU887001A, or of
        /// SegPort.InputPort for MU887002A; any other model leaves it null.
        /// </summary>
        public string LTInputPort ;
        /// <summary>
        /// Output port: the selected name for MU887000A/MU887001A. For MU887002A it is "OFF", a
        /// single "PORTn", or the Broadcast list from Get_OutputPort minus its first character,
        /// which Load splits on commas.
        /// </summary>
        public string LTOutputPort ;

        /// <summary>
        /// Copied unchanged from and to PanelLte.Frequency; no unit conversion happens here.
        /// </summary>
        public double Frequency ;

        /// <summary>
        /// Holds PanelLte.BatchAnaTimeStart. This field and the next three are named differently
        /// from the panel properties they mirror, so the pairing exists only in Save and Load.
        /// </summary>
        public int StartSubframeNum;

        public int MeasInterval ;

        public int StartOfdmSymbolNum ;

        public int MeasIntervalForUE ;

        /// <summary>
        /// Trigger, TriggerSource and TriggerEdge hold combo item text; on Load each must still
        /// match a displayed item text to be reselected.
        /// </summary>
        public string Trigger ;
        public string TriggerSource ;
        public string TriggerEdge ;
        /// <summary>
        /// Copied as a number to and from PanelLte.TriggerDelay.
        /// </summary>
        public double TriggerDelay ;

        public double InputLevel ;

        /// <summary>
        /// Text of the BandObueStandard combo; the next field comes from the panel's
        /// BandOBUEStandardAdditional.
        /// </summary>
        public string BandObueStandard ;

        public string BandObueStandardAdditional ;

        /// <summary>
        /// The mode is stored as text; the two lowercase-named doubles below hold
        /// PanelLte.BandInterferingFrequencyOffset and BandInterferingFrequencyBandwidth.
        /// </summary>
        public string BandInterferingMode;
        public double    bandInterferingFrequencyOffset;
        public double    bandInterferingfrequencyBandwidth;

        public string CHDetection ;
        public OnOffSelector DTXSetup ;

        public int PICHChannelizationCode ;

        public int PICHTimingOffset ;

        public string ScramblingCodeSync ;
        public string ScramblingCode ;
        /// <summary>
        /// Start-frame trigger enable, delay and edge mirror p.SegStartFrameTrigger; only the edge
        /// is stored as text.
        /// </summary>
        public OnOffSelector StartFrameTriggerEnable ;
        public double StartFrameTriggerDelay ;
        public string StartFrameTriggerEdge;
        public OnOffSelector MAEnable ;

        /// <summary>
        /// Holds SegFundamental.BatchStorageCount, paired with MAEnable from BMAEnable.
        /// </summary>
        public int MAAvgCount ;

        public OnOffSelector OBWEnable ;

        public int OBWAvgCount ;

        public OnOffSelector SEMEnable ;

        public int SEMAvgCount ;
        public OnOffSelector ACLREnable ;

        public int ACLRAvgCount ;
        /// <summary>
        /// ObueEnable and UnwanEmiCount mirror SegFundamental.BObueEnable and BUweCount.
        /// </summary>
        public OnOffSelector ObueEnable ;

        public int UnwanEmiCount ;
        /// <summary>
        /// From here on, every field mirrors a control of p.SegComponentCarrier: strings are combo
        /// texts from SelectedValue2Text, and numbers are copied directly.
        /// </summary>
        public string BandWidth ;

        /// <summary>
        /// Text of CcTestModel; Load applies it before ChkTestModeToEnableComboBox runs at the end.
        /// </summary>
        public string TestMode ;

        public string SynchroMode ;

        public string RefSignalMode ;

        public int RefSignalCellId ;

        public double RefSignalBoost ;

        public string RefSignalAntNum ;

        public int RefSignalAntPort ;

        public string PdschModScheme ;

        public string BatchChEst ;

        public string Pbch ;

        public string PbchPowAuto ;

        public double PbchPowBoost ;

        public string PriSyncSignal ;

        public string PriSyncSignalPowAuto ;

        public double PriSyncSignalBoost ;

        public string SecSyncSignal ;

        /// <summary>
        /// Spelled SecSyncSignalPowAutp in both Save and Load; it holds the text of
        /// CcSecondarySynchronizationSignalPowerAuto.
        /// </summary>
        public string SecSyncSignalPowAutp ;

        public double SecSyncSignalBoost ;

        public string Pdcch ;

        public string PdcchPowAuto ;

        public double PdcchPowBoost ;

        public string PdcchSymbolAuto ;

        public int PdcchSymbolNum ;

        public string PdcchMapping ;

        public string PdcchMapFormat ;

        public int PdcchMapNum ;
        public string Pcfich ;

        public string PcfichPowAuto ;

        public double PcfichBoost ;

        public string Phich ;

        public string PhichPowAuto ;

        public double PhichBoost ;

        public string PhichNg ;

        public string PhichDuration ;

        public string PdschPowAuto ;

        public double PdschBoost ;
        /// <summary>
        /// Builds a new LteSettings from the panel and writes it to filename; nothing from a
        /// previously loaded file is kept, so every saved value comes from the current panel.
        /// </summary>
        public static void Save(PanelLte p, string filename)
        {
            var settings = new LteSettings();
            // MU887000A and MU887001A use SegPort00 and store the selected names; any model other
            // than these and MU887002A stores no ports.
            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                settings.LTInputPort = p.SegPort00.InputPort.SelectedName();
                settings.LTOutputPort = p.SegPort00.OutputPort.SelectedName();
            }
            else
            if (p.MODEL_NUMBER == "MU887002A")
            {
                settings.LTInputPort = p.SegPort.InputPort.SelectedName();
                // OutputPort is compared as a string here, against the exact texts "Off" and
                // "Broadcast".
                if (p.SegPort.OutputPort == "Off")
                {
                    // Stored in upper case; Load compares against "OFF".
                    settings.LTOutputPort = "OFF";
                }
                else
                {
                    // Broadcast asks OutputPortForm for the combined port list instead of storing
                    // the selector text.
                    if (p.SegPort.OutputPort == "Broadcast")
                    {
                        string outputport;
                        p.SegPort.OutputPortForm.Get_OutputPort(out outputport);
                        // Substring(1) drops the first character of the returned list; the rest
                        // must be comma-separated PORTn entries for Load's switch to set the
                        // flags.
                        settings.LTOutputPort = outputport.Substring(1);
                    }
                    else
                    {
                        // Turns "Port 3" into "PORT3", the form Load's switch matches.
                        settings.LTOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                    }
                }
            }

            settings.Frequency = p.Frequency;

            settings.StartSubframeNum = p.BatchAnaTimeStart;

            settings.MeasInterval = p.BatchAnaTimeLength;

            settings.StartOfdmSymbolNum = p.BatchAnaTimeUWEMissionsStart;

            settings.MeasIntervalForUE = p.BatchAnaTimeUWEMissionsLength;

            // Each combo is stored as its text, not its index, so Load finds the item by text even
            // if item order changes.
            settings.Trigger = p.TriggerSwitch.SelectedValue2Text();

            settings.TriggerSource = p.TriggerSource.SelectedValue2Text();

            settings.TriggerEdge = p.TriggerEdge.SelectedValue2Text();

            settings.TriggerDelay = p.TriggerDelay;

            settings.InputLevel = p.InputLevel;

            settings.BandObueStandard = p.BandObueStandard.SelectedValue2Text();

            settings.BandObueStandardAdditional = p.BandOBUEStandardAdditional.SelectedValue2Text();

            settings.BandInterferingMode = p.BandInterferingMode.SelectedValue2Text();
            settings.bandInterferingFrequencyOffset = p.BandInterferingFrequencyOffset;
            settings.bandInterferingfrequencyBandwidth = p.BandInterferingFrequencyBandwidth;
            
            // A base-class helper copies the VSG segment; Load restores it with FillVsgSettings.
            settings.ReadVsgSettings(p.SegVsgBs);

            settings.StartFrameTriggerEnable = p.SegStartFrameTrigger.TriggerEnable;
            settings.StartFrameTriggerDelay = p.SegStartFrameTrigger.TriggerDelay;
            settings.StartFrameTriggerEdge = p.SegStartFrameTrigger.TriggerEdge.SelectedValue2Text();

            // MAEnable is paired with BatchStorageCount; the OBW, ACLR and OBUE flags come from
            // the same segment.
            settings.MAEnable = p.SegFundamental.BMAEnable;
            settings.MAAvgCount= p.SegFundamental.BatchStorageCount;

            settings.OBWEnable = p.SegFundamental.BOBWEnable;

            settings.ACLREnable = p.SegFundamental.BAclrEnable;

            settings.ObueEnable = p.SegFundamental.BObueEnable;

            settings.UnwanEmiCount = p.SegFundamental.BUweCount;
            settings.BandWidth = p.SegComponentCarrier.CcBandwidth.SelectedValue2Text();

            settings.TestMode = p.SegComponentCarrier.CcTestModel.SelectedValue2Text();

            settings.SynchroMode = p.SegComponentCarrier.CcSynchronizationMode.SelectedValue2Text();

            settings.RefSignalMode = p.SegComponentCarrier.CcReferenceSignalMode.SelectedValue2Text();

            settings.RefSignalCellId = p.SegComponentCarrier.CcReferenceSignalCellID;

            settings.RefSignalBoost = p.SegComponentCarrier.CcReferenceSignalBoosting;

            settings.RefSignalAntNum = p.SegComponentCarrier.CcReferenceSignalAntennaNumber.SelectedValue2Text();

            settings.RefSignalAntPort = p.SegComponentCarrier.CcReferenceSignalAntennaPort;

            settings.PdschModScheme = p.SegComponentCarrier.CcPDSCHModulationScheme.SelectedValue2Text();

            settings.BatchChEst = p.SegComponentCarrier.CcBatchChannelEstimation.SelectedValue2Text();

            settings.Pbch = p.SegComponentCarrier.CcPBCH.SelectedValue2Text();

            settings.PbchPowAuto = p.SegComponentCarrier.CcPBCHPowerAuto.SelectedValue2Text();

            settings.PbchPowBoost = p.SegComponentCarrier.CcPBCHPowerBoosting;

            settings.PriSyncSignal = p.SegComponentCarrier.CcPrimarySynchronizationSignal.SelectedValue2Text();

            settings.PriSyncSignalPowAuto = p.SegComponentCarrier.CcPrimarySynchronizationSignalPowerAuto.SelectedValue2Text();

            settings.PriSyncSignalBoost = p.SegComponentCarrier.CcPrimarySynchronizationSignalBoosting;

            settings.SecSyncSignal = p.SegComponentCarrier.CcSecondarySynchronizationSignal.SelectedValue2Text();

            settings.SecSyncSignalPowAutp = p.SegComponentCarrier.CcSecondarySynchronizationSignalPowerAuto.SelectedValue2Text();

            settings.SecSyncSignalBoost = p.SegComponentCarrier.CcSecondarySynchronizationSignalBoosting;

            settings.Pdcch = p.SegComponentCarrier.CcPDCCH.SelectedValue2Text();

            settings.PdcchPowAuto = p.SegComponentCarrier.CcPDCCHPowerAuto.SelectedValue2Text();

            settings.PdcchPowBoost = p.SegComponentCarrier.CcPDCCHPowerBoosting;

            settings.PdcchSymbolAuto = p.SegComponentCarrier.CcPDCCHSymbolAuto.SelectedValue2Text();

            settings.PdcchSymbolNum = p.SegComponentCarrier.CcPDCCHSymbolNumber;

            settings.PdcchMapping = p.SegComponentCarrier.CcPDCCHMapping.SelectedValue2Text();

            settings.PdcchMapFormat = p.SegComponentCarrier.CcPDCCHMappingFormat.SelectedValue2Text();

            settings.PdcchMapNum = p.SegComponentCarrier.CcPDCCHMappingNumber;

            settings.Pcfich = p.SegComponentCarrier.CcPCFICH.SelectedValue2Text();

            settings.PcfichPowAuto = p.SegComponentCarrier.CcPCFICHPowerAuto.SelectedValue2Text();

            settings.PcfichBoost = p.SegComponentCarrier.CcPCFICHBoosting;

            settings.Phich = p.SegComponentCarrier.CcPHICH.SelectedValue2Text();

            settings.PhichPowAuto = p.SegComponentCarrier.CcPHICHPowerAuto.SelectedValue2Text();

            settings.PhichBoost = p.SegComponentCarrier.CcPHICHBoosting;

            settings.PhichNg = p.SegComponentCarrier.CcPHICHNG.SelectedValue2Text();

            settings.PhichDuration = p.SegComponentCarrier.CcPHICHDuration.SelectedValue2Text();

            settings.PdschPowAuto = p.SegComponentCarrier.CcPDSCHPowerAuto.SelectedValue2Text();

            settings.PdschBoost = p.SegComponentCarrier.CcPDSCHBoosting;

            // SaveFile comes from the base class; the file is written only after every field is
            // set.
            settings.SaveFile(filename);
        }
        /// <summary>
        /// Reads filename into a new LteSettings and applies it to the panel; if ReadFile returns
        /// null, the method returns before touching the panel.
        /// </summary>
        public static void Load(string filename, PanelLte p)
        {
            var settings = CvXmlSerializer.ReadFile<LteSettings>(filename);
            if (settings == null)
            {
                return;
            }
            // Uses the same model test as Save; a panel of any other model skips port restoration
            // entirely.
            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                // Ports are reselected by value, with the names Save stored from SelectedName,
                // unlike the other combos, which go by display text.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, settings.LTInputPort);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, settings.LTOutputPort);
            }
            else
            if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both flags are set to true before the port controls change, and Load does not
                // clear them afterwards.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                // The input port is restored by value, as for the other models.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.InputPort, settings.LTInputPort);
                // "OFF" or "PORT3" splits into one entry; "PORT1,PORT3" splits into two and takes
                // the Broadcast branch.
                var OutputPorts = settings.LTOutputPort.Split(',');
                // All twelve flags are cleared first, so only ports named in the file end up true.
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
                // One entry means Off or a single port; more than one means Broadcast.
                if (OutputPorts.Length == 1)
                {
                    // "OFF" selects Off and matches no case in the switch below, leaving every
                    // flag false.
                    if(settings.LTOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // A value still in "Port n" form is applied as is, then rewritten to
                        // "PORTn" so the switch can match it; SetOutputPort is then called a
                        // second time with the same text.
                        if (settings.LTOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(settings.LTOutputPort);
                            settings.LTOutputPort = settings.LTOutputPort.Replace("Port ","PORT");
                        }
                        // Turns "PORT10" into "Port 10", the text form Save compares OutputPort
                        // against.
                        p.SegPort.SetOutputPort(settings.LTOutputPort.Replace("PORT", "Port "));
                    }
                    // Only exact "PORT1" to "PORT12" set a flag; any other text leaves all flags
                    // false.
                    switch (settings.LTOutputPort)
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
                    // Each list entry must be exactly "PORTn"; an entry with a space, such as "
                    // PORT2", matches no case and is skipped.
                    p.SegPort.SetOutputPort("Broadcast");
                    // Flags accumulate, so "PORT1,PORT3" sets port1 and port3 and leaves the other
                    // ten false.
                    foreach(var OutputPort in OutputPorts)
                    {
                        switch (OutputPort)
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

            // From here on, combo texts are reselected by display text, so they must equal what
            // SelectedValue2Text returned at save time.
            ExSpecificAnalysisControl.SelectItemByDisplayText(p.TriggerEdge, settings.TriggerEdge);
            p.TriggerDelay = settings.TriggerDelay;


            // Numeric panel values are assigned directly, with no range check in this method.
            p.InputLevel = settings.InputLevel;

            p.Frequency = settings.Frequency;

            p.BatchAnaTimeStart = settings.StartSubframeNum;

            p.BatchAnaTimeLength = settings.MeasInterval;

            p.BatchAnaTimeUWEMissionsStart = settings.StartOfdmSymbolNum;

            p.BatchAnaTimeUWEMissionsLength = settings.MeasIntervalForUE;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.TriggerSwitch, settings.Trigger);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.TriggerSource, settings.TriggerSource);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.BandObueStandard, settings.BandObueStandard);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.BandOBUEStandardAdditional, settings.BandObueStandardAdditional);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.BandInterferingMode, settings.BandInterferingMode);
            p.BandInterferingFrequencyOffset = settings.bandInterferingFrequencyOffset;
            p.BandInterferingFrequencyBandwidth = settings.bandInterferingfrequencyBandwidth;

            // Restores the VSG segment with the base-class counterpart of ReadVsgSettings.
            settings.FillVsgSettings(p.SegVsgBs);

            p.SegStartFrameTrigger.TriggerEnable = settings.StartFrameTriggerEnable;
            p.SegStartFrameTrigger.TriggerDelay = settings.StartFrameTriggerDelay;
            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegStartFrameTrigger.TriggerEdge, settings.StartFrameTriggerEdge);

            p.SegFundamental.BMAEnable = settings.MAEnable;
            p.SegFundamental.BatchStorageCount= settings.MAAvgCount;

            p.SegFundamental.BOBWEnable = settings.OBWEnable;

            p.SegFundamental.BAclrEnable = settings.ACLREnable;

            p.SegFundamental.BObueEnable = settings.ObueEnable;

            p.SegFundamental.BUweCount = settings.UnwanEmiCount;
            // Held true while every component-carrier control is set, and cleared only after
            // ChkTestModeToEnableComboBox at the end.
            p.SegComponentCarrier.ForciblySetting = true;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcBandwidth, settings.BandWidth);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcTestModel, settings.TestMode);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcSynchronizationMode, settings.SynchroMode);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcReferenceSignalMode, settings.RefSignalMode);

            // Numbers between the combo selections are assigned directly to the component-carrier
            // properties.
            p.SegComponentCarrier.CcReferenceSignalCellID = settings.RefSignalCellId;

            p.SegComponentCarrier.CcReferenceSignalBoosting = settings.RefSignalBoost;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcReferenceSignalAntennaNumber, settings.RefSignalAntNum);

            p.SegComponentCarrier.CcReferenceSignalAntennaPort = settings.RefSignalAntPort;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPDSCHModulationScheme, settings.PdschModScheme);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcBatchChannelEstimation, settings.BatchChEst);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPBCH, settings.Pbch);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPBCHPowerAuto, settings.PbchPowAuto);

            p.SegComponentCarrier.CcPBCHPowerBoosting = settings.PbchPowBoost;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPrimarySynchronizationSignal, settings.PriSyncSignal);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPrimarySynchronizationSignalPowerAuto, settings.PriSyncSignalPowAuto);

            p.SegComponentCarrier.CcPrimarySynchronizationSignalBoosting = settings.PriSyncSignalBoost;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcSecondarySynchronizationSignal, settings.SecSyncSignal);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcSecondarySynchronizationSignalPowerAuto, settings.SecSyncSignalPowAutp);

            p.SegComponentCarrier.CcSecondarySynchronizationSignalBoosting = settings.SecSyncSignalBoost;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPDCCH, settings.Pdcch);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPDCCHPowerAuto, settings.PdcchPowAuto);

            p.SegComponentCarrier.CcPDCCHPowerBoosting = settings.PdcchPowBoost;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPDCCHSymbolAuto, settings.PdcchSymbolAuto);

            p.SegComponentCarrier.CcPDCCHSymbolNumber = settings.PdcchSymbolNum;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPDCCHMapping, settings.PdcchMapping);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPDCCHMappingFormat, settings.PdcchMapFormat);

            p.SegComponentCarrier.CcPDCCHMappingNumber = settings.PdcchMapNum;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPCFICH, settings.Pcfich);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPCFICHPowerAuto, settings.PcfichPowAuto);

            p.SegComponentCarrier.CcPCFICHBoosting = settings.PcfichBoost;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPHICH, settings.Phich);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPHICHPowerAuto, settings.PhichPowAuto);

            p.SegComponentCarrier.CcPHICHBoosting = settings.PhichBoost;

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPHICHNG, settings.PhichNg);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPHICHDuration, settings.PhichDuration);

            ExSpecificAnalysisControl.SelectItemByDisplayText(p.SegComponentCarrier.CcPDSCHPowerAuto, settings.PdschPowAuto);

            p.SegComponentCarrier.CcPDSCHBoosting = settings.PdschBoost;
            // Runs once, after every component-carrier value is in place and while ForciblySetting
            // is still true.
            p.SegComponentCarrier.ChkTestModeToEnableComboBox();
         p.SegComponentCarrier.ForciblySetting = false;
        }
            
    }
}
