/*
 * Copies the GSM panel's settings into a serializable object and restores them. Save builds a
 * fresh GsmSettings from the panel's controls and writes it with SaveFile; Load reads one back
 * with CvXmlSerializer.ReadFile and pushes each field into the matching control. Port handling
 * depends on MODEL_NUMBER. The first two model numbers use SegPort00 names directly, while the
 * third uses SegPort and encodes the output as "OFF", "PORTn" or a comma separated port list,
 * which Load turns back into SegPort's flags and OutputPort text. Combo-backed fields are stored
 * as selected-value text and restored by value, so saved text must still match a combo item.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
    public class GsmSettings : CellularSettings
    {
        #region Var.
        /// <summary>
        /// Default file name for these settings; Save and Load themselves use whatever file name
        /// the caller passes.
        /// </summary>
        public const string Filename = "GSM Settings.xml";

        /// <summary>
        /// Name of the selected input port combo entry, restored in Load by selecting the item with
        /// that value.
        /// </summary>
        public string GsmInputPort;
        /// <summary>
        /// For the first two model numbers this is the selected name of SegPort00.OutputPort. For
        /// the third it is "OFF", a single "PORTn", or the dialog's broadcast list without its
        /// first character, which Load splits on commas.
        /// </summary>
        public string GsmOutputPort;
        public double InputLevel;
        // Active Cell Setting
        public double TchUlFrequency;
        public int TriggerTimeout;
        public string UlTraningSeq;

        public string MeasurementTrigger;
        public string MeasurementSelect;
        public string MeasuringObject;
        public string SystemCombination;
        public int TchChannel;
        public int TriggerLevel;
        public string MeasurementBand;
        public int ExpectedPcl;
        public string ActiveSlot;
        public string TchSlot;
        public string RBWFilter;

        // Segment Measurement List
        public int Measurement_DispSlotNo;
        /// <summary>
        /// Per-measurement on/off switches and average counts, copied one to one from and to
        /// Segfundamental.
        /// </summary>
        public OnOffSelector Measurement_PmEnable;
        public int Measurement_PmAvg;
        public OnOffSelector Measurement_MaEnable;
        public int Measurement_MaAvg;
        public OnOffSelector Measurement_PvtEnable;
        public int Measurement_PvtAvg;
        public OnOffSelector Measurement_OrfsEnable;
        public int Measurement_OrfsAvg;

        // Segment Modulation Measurements
        public string TxPower_GraphType;
        /// <summary>
        /// Graph type and Y-range selections of the modulation segments, stored as selected-value
        /// text.
        /// </summary>
        public string Evm_GraphYRange;
        public string Evm_GraphType;
        public string PhErr_GraphYRange;
        public string PhErr_GraphType;
        public string MagErr_GraphYRange;
        public string MagErr_GraphType;

        // Segment Power vs Time
        public double PwrVsT_TimeOffset0;
        /// <summary>
        /// Twelve time offsets, copied one to one from and to SegPVT's TimeOffset0 to TimeOffset11.
        /// </summary>
        public double PwrVsT_TimeOffset1;
        public double PwrVsT_TimeOffset2;
        public double PwrVsT_TimeOffset3;
        public double PwrVsT_TimeOffset4;
        public double PwrVsT_TimeOffset5;
        public double PwrVsT_TimeOffset6;
        public double PwrVsT_TimeOffset7;
        public double PwrVsT_TimeOffset8;
        public double PwrVsT_TimeOffset9;
        public double PwrVsT_TimeOffset10;
        public double PwrVsT_TimeOffset11;

        #endregion
        #region Methods
        public static void Save(PanelGsm p, string filename)
        {
            GsmSettings settings = new GsmSettings();

            // For any model number other than the three checked here, both port fields stay null.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                settings.GsmInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort);
                settings.GsmOutputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                settings.GsmInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort);
                // SegPort.OutputPort holds SegmentPort's display text, and each of its three forms
                // is turned into the file encoding here.
                if (p.SegPort.OutputPort == "Off")
                {
                    settings.GsmOutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    var portStr = "";
                    p.SegPort.OutputPortForm.Get_OutputPort(out portStr);
                    // A broadcast setting stores the dialog's port list with its first character
                    // removed; Load expects comma separated "PORTn" items.
                    settings.GsmOutputPort = portStr.Substring(1);
                }
                else
                {
                    // Example: "Port 7" becomes "PORT7", the same token form that Load's switch
                    // and SegmentPort.Update_OutputPort match.
                    settings.GsmOutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }
            settings.InputLevel = p.InputLevel;

            settings.TchUlFrequency = p.Frequency;
            settings.TriggerTimeout = p.TriggerTimeout;
            // Combo selections are saved as the text of their selected value and restored in Load
            // with SelectItemByValue, so these strings must match item values.
            settings.UlTraningSeq = ExSpecificAnalysisControl.SelectedValue(p.ULTraningSeq).ToString();

            settings.MeasurementTrigger = ExSpecificAnalysisControl.SelectedValue(p.MeasurementTrigger).ToString();
            settings.MeasurementSelect = ExSpecificAnalysisControl.SelectedValue(p.MeasurementSelect).ToString();
            settings.MeasuringObject = ExSpecificAnalysisControl.SelectedValue(p.MeasuringObject).ToString();
            settings.SystemCombination = ExSpecificAnalysisControl.SelectedValue(p.SystemCombination).ToString();
            settings.TchChannel = p.TCHChannel;
            settings.TriggerLevel = p.TriggerLevel;
            settings.MeasurementBand = ExSpecificAnalysisControl.SelectedValue(p.MeasurementBand).ToString();
            settings.ExpectedPcl = p.ExpectedPCL;
            settings.ActiveSlot = ExSpecificAnalysisControl.SelectedValue(p.ActiveSlot).ToString();
            settings.TchSlot = ExSpecificAnalysisControl.SelectedValue(p.TCHSlot).ToString();
            settings.RBWFilter = ExSpecificAnalysisControl.SelectedValue(p.RBWFilter).ToString();
            
            // The VSG segment is written by the inherited ReadVsgSettings, and Load restores it
            // with FillVsgSettings.
            settings.ReadVsgSettings(p.SegVsg);

            // Measurement
            settings.Measurement_DispSlotNo = ExSpecificAnalysisControl.SelectedValue(p.Segfundamental.DispSlotNo).ToInt();
            settings.Measurement_PmEnable = p.Segfundamental.PMEnable;
            settings.Measurement_MaEnable = p.Segfundamental.MAEnable;
            settings.Measurement_PvtEnable = p.Segfundamental.PVTEnable;
            settings.Measurement_OrfsEnable = p.Segfundamental.ORFSEnable;
            settings.Measurement_PmAvg = p.Segfundamental.PMAvgCount;
            settings.Measurement_MaAvg = p.Segfundamental.MAAvgCount;
            settings.Measurement_PvtAvg = p.Segfundamental.PVTAvgCount;
            settings.Measurement_OrfsAvg = p.Segfundamental.ORFSAvgCount;

            // Modulation
            settings.TxPower_GraphType = ExSpecificAnalysisControl.SelectedValue(p.SegTxPwr.GraphType).ToString();
            settings.Evm_GraphYRange = ExSpecificAnalysisControl.SelectedValue(p.SegEvm.GraphYRange).ToString();
            settings.Evm_GraphType = ExSpecificAnalysisControl.SelectedValue(p.SegEvm.GraphType).ToString();
            settings.PhErr_GraphYRange = ExSpecificAnalysisControl.SelectedValue(p.SegPhaseError.GraphYRange).ToString();
            settings.PhErr_GraphType = ExSpecificAnalysisControl.SelectedValue(p.SegPhaseError.GraphType).ToString();
            settings.MagErr_GraphYRange = ExSpecificAnalysisControl.SelectedValue(p.SegMagniudeError.GraphYRange).ToString();
            settings.MagErr_GraphType = ExSpecificAnalysisControl.SelectedValue(p.SegMagniudeError.GraphType).ToString();

            // Power Vs. Time
            settings.PwrVsT_TimeOffset0 = p.SegPVT.TimeOffset0;
            settings.PwrVsT_TimeOffset1 = p.SegPVT.TimeOffset1;
            settings.PwrVsT_TimeOffset2 = p.SegPVT.TimeOffset2;
            settings.PwrVsT_TimeOffset3 = p.SegPVT.TimeOffset3;
            settings.PwrVsT_TimeOffset4 = p.SegPVT.TimeOffset4;
            settings.PwrVsT_TimeOffset5 = p.SegPVT.TimeOffset5;
            settings.PwrVsT_TimeOffset6 = p.SegPVT.TimeOffset6;
            settings.PwrVsT_TimeOffset7 = p.SegPVT.TimeOffset7;
            settings.PwrVsT_TimeOffset8 = p.SegPVT.TimeOffset8;
            settings.PwrVsT_TimeOffset9 = p.SegPVT.TimeOffset9;
            settings.PwrVsT_TimeOffset10 = p.SegPVT.TimeOffset10;
            settings.PwrVsT_TimeOffset11 = p.SegPVT.TimeOffset11;

            // The file is written only after every field is filled, so nothing reaches it if a
            // read above throws.
            settings.SaveFile(filename);
        }

        public static void Load(string filename, PanelGsm p)
        {
            // A null result returns before any control is touched, leaving the panel unchanged.
            GsmSettings settings = CvXmlSerializer.ReadFile<GsmSettings>(filename);
            if (settings == null)
                return;

            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, settings.GsmInputPort);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, settings.GsmOutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both flags are raised before the input combo changes. While IsLoadClicked_update
                // is true, SegmentPort.Update_OutputPort skips its instrument read, so the port
                // flags restored below stay in effect.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.InputPort, settings.GsmInputPort);
            }
            // Skipped when the file has no output port, which leaves SegPort's flags and text as
            // they were.
            if (p.MODEL_NUMBER == "MU887002A" && settings.GsmOutputPort != null)
            {
                var item = settings.GsmOutputPort.Split(',');
                // Flags are cleared first so that only ports named in the file end up set.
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
                // A single item is "OFF" or one port; two or more items mean a broadcast.
                if (item.Length == 1)
                {
                    // "OFF" matches no case in the switch below, so all flags stay false.
                    if (settings.GsmOutputPort == "OFF")
                    {
                        p.SegPort.SetOutputPort("Off");
                    }
                    else
                    {
                        // A value in display form is accepted too: "Port 4" is shown as it is and
                        // rewritten to "PORT4" for the switch. The SetOutputPort call that follows
                        // passes the same text, so it raises no second notification.
                        if (settings.GsmOutputPort.Contains("Port "))
                        {
                            p.SegPort.SetOutputPort(settings.GsmOutputPort);
                            settings.GsmOutputPort = settings.GsmOutputPort.Replace("Port ", "PORT");
                        }
                        // Example: a stored "PORT4" is shown as "Port 4".
                        p.SegPort.SetOutputPort(settings.GsmOutputPort.Replace("PORT", "Port "));
                    }
                    // Sets the one flag for the stored port; a token that matches no case sets
                    // none.
                    switch (settings.GsmOutputPort)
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
                    // Example: "PORT1,PORT3" shows "Broadcast" and sets port1 and port3; unmatched
                    // items are ignored.
                    p.SegPort.SetOutputPort("Broadcast");

                    foreach (var i in item)
                    {
                        switch (i)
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
            // The remaining fields are restored in the order they were saved; numeric values go
            // straight to panel properties.
            p.InputLevel = settings.InputLevel;
            p.Frequency = settings.TchUlFrequency;
            p.TriggerTimeout = settings.TriggerTimeout;
            ExSpecificAnalysisControl.SelectItemByValue(p.ULTraningSeq, settings.UlTraningSeq);

            ExSpecificAnalysisControl.SelectItemByValue(p.MeasurementTrigger, settings.MeasurementTrigger);
            ExSpecificAnalysisControl.SelectItemByValue(p.MeasurementSelect, settings.MeasurementSelect);
            ExSpecificAnalysisControl.SelectItemByValue(p.MeasuringObject, settings.MeasuringObject);
            ExSpecificAnalysisControl.SelectItemByValue(p.SystemCombination, settings.SystemCombination);
            p.TCHChannel = settings.TchChannel;
            p.TriggerLevel = settings.TriggerLevel;
            ExSpecificAnalysisControl.SelectItemByValue(p.MeasurementBand, settings.MeasurementBand);
            p.ExpectedPCL = settings.ExpectedPcl;
            ExSpecificAnalysisControl.SelectItemByValue(p.ActiveSlot, settings.ActiveSlot);
            ExSpecificAnalysisControl.SelectItemByValue(p.TCHSlot, settings.TchSlot);
            ExSpecificAnalysisControl.SelectItemByValue(p.RBWFilter, settings.RBWFilter);

            settings.FillVsgSettings(p.SegVsg);

            // Measurement
            ExSpecificAnalysisControl.SelectItemByValue(p.Segfundamental.DispSlotNo, settings.Measurement_DispSlotNo);
            // Enable switches and average counts go back to Segfundamental directly, mirroring
            // Save.
            p.Segfundamental.PMEnable = settings.Measurement_PmEnable;
            p.Segfundamental.MAEnable = settings.Measurement_MaEnable;
            p.Segfundamental.PVTEnable = settings.Measurement_PvtEnable;
            p.Segfundamental.ORFSEnable = settings.Measurement_OrfsEnable;
            p.Segfundamental.PMAvgCount = settings.Measurement_PmAvg;
            p.Segfundamental.MAAvgCount = settings.Measurement_MaAvg;
            p.Segfundamental.PVTAvgCount = settings.Measurement_PvtAvg;
            p.Segfundamental.ORFSAvgCount = settings.Measurement_OrfsAvg;

            // Modulation
            ExSpecificAnalysisControl.SelectItemByValue(p.SegTxPwr.GraphType, settings.TxPower_GraphType);
            // Graph selections are restored by value into the modulation segments they came from.
            ExSpecificAnalysisControl.SelectItemByValue(p.SegEvm.GraphYRange, settings.Evm_GraphYRange);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegEvm.GraphType, settings.Evm_GraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegPhaseError.GraphYRange, settings.PhErr_GraphYRange);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegPhaseError.GraphType, settings.PhErr_GraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegMagniudeError.GraphYRange, settings.MagErr_GraphYRange);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegMagniudeError.GraphType, settings.MagErr_GraphType);

            // Power Vs. Time
            p.SegPVT.TimeOffset0 = settings.PwrVsT_TimeOffset0;
            // Time offsets return to SegPVT one to one.
            p.SegPVT.TimeOffset1 = settings.PwrVsT_TimeOffset1;
            p.SegPVT.TimeOffset2 = settings.PwrVsT_TimeOffset2;
            p.SegPVT.TimeOffset3 = settings.PwrVsT_TimeOffset3;
            p.SegPVT.TimeOffset4 = settings.PwrVsT_TimeOffset4;
            p.SegPVT.TimeOffset5 = settings.PwrVsT_TimeOffset5;
            p.SegPVT.TimeOffset6 = settings.PwrVsT_TimeOffset6;
            p.SegPVT.TimeOffset7 = settings.PwrVsT_TimeOffset7;
            p.SegPVT.TimeOffset8 = settings.PwrVsT_TimeOffset8;
            p.SegPVT.TimeOffset9 = settings.PwrVsT_TimeOffset9;
            p.SegPVT.TimeOffset10 = settings.PwrVsT_TimeOffset10;
            p.SegPVT.TimeOffset11 = settings.PwrVsT_TimeOffset11;
        }
        #endregion Methods
    }
}
