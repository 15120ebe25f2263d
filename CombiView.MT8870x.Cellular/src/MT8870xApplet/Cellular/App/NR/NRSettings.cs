/*
 * Copies the NR panel's setup between PanelNR's segment controls and the public fields of
 * NRSettings, so the setup can be written to a settings file and read back. Save fills a new
 * instance from the panel and passes it to SaveFile. Load reads an instance with
 * CvXmlSerializer.ReadFile and pushes its fields back into the same controls in the same order,
 * with FlgRendo held at false until every control is set. Combo boxes travel as their selected
 * names through ExSpecificAnalysisControl.SelectedName and come back through SelectItemByValue,
 * while numbers and on/off switches are assigned directly. Which fields a file carries depends on
 * the model number, the checkAplVer result and VER_ENDC at save time, while Load tests the panel's
 * own state at load time.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    /// <summary>
    /// One panel snapshot held in public fields. Any field that Save does not reach in a given
    /// model, version or ENDC branch keeps its default: null for strings, 0 for numbers, and the
    /// OnOffSelector default for switches.
    /// </summary>
    public class NRSettings : CellularSettings
    {
        /// <summary>
        /// Declared with new, so it hides CellularSettings.Filename. Code that names
        /// NRSettings.Filename gets this file name, and code that names the base class still gets
        /// the base constant.
        /// </summary>
        public new const string Filename = "NR Settings.xml";

        public string NRInputPort;
        /// <summary>
        /// For MU887002A this holds "OFF", a single port such as "PORT3", or for Broadcast a
        /// comma-separated list of ports, and Load splits it on commas to tell these apart. For
        /// MU887000A and MU887001A it holds the selected combo box name instead.
        /// </summary>
        public string NROutputPort;
        public int OperationBand;
        public int UlChannel;
        public double UlFrequency;
        public double UlLevel;
        public int DlChannel;
        public double DlFrequency;
        public double DlLevel;
        public double DlLevelEPRE;
        public OnOffSelector DlOutput;
        public OnOffSelector DlModulation;
        public string FrameStructure;
        public string FrequencyRange;
        public string UlChannelBandwidth;
        public string UlSubcarrierSpacing;
        public int CellId;
        public string RmcConfig;
        public string RMCWaveform;
        /// <summary>
        /// Maps to and from SegUlRmc.NoOfRB in Save and Load.
        /// </summary>
        public int NoOfBR;
        public int StartingRB;
        public string Modulation;
        public string DmrsDuration;
        /// <summary>
        /// Filled only when the application version is at least VER_02_10_45B. Otherwise it stays
        /// null in the snapshot.
        /// </summary>
        public string MappingType;
        public int AntennaPort;
        public int DrmsAddPos;
        public int DrmsTypeAPos;
        public string UlDrmsConfigType;
        /// <summary>
        /// Saved together with SequenceHopping, and only from VER_02_10_10A on. Older versions
        /// leave both null, which is what Load's null tests look for.
        /// </summary>
        public string GroupHopping;
        public string SequenceHopping;
        public int StartSymbol;
        public int SymbolLength;
        public OnOffSelector RbSearch;
        public int UlSubframe;
        /// <summary>
        /// Taken from the panel only from VER_02_10_15A on, otherwise it stays 0.
        /// </summary>
        public double MeasOffset;
        /// <summary>
        /// Taken from the panel only from VER_02_10_17A on, otherwise it keeps the OnOffSelector
        /// default.
        /// </summary>
        public OnOffSelector PrePhaseCorr;
        /// <summary>
        /// When VER_ENDC is off, Save stores "NONE" here and "NR" in ENDCmeasmode instead of
        /// reading the ENDC segment.
        /// </summary>
        public string RANOpe;
        public string ENDCmeasmode;
        /// <summary>
        /// The Eutra fields below are read from SegENDC only when VER_ENDC is set. Without it the
        /// numeric ones stay 0 and the strings other than EutraUlChannelBandwidth stay null.
        /// </summary>
        public int EutraUlChannel;
        public double EutraUlFrequency;
        public string EutraFrameStructure;
        /// <summary>
        /// Holds "1.4MHZ" whenever the snapshot was taken with VER_ENDC off.
        /// </summary>
        public string EutraUlChannelBandwidth;
        public int EutraNoOfBR;
        public int EutraStartingRB;
        public int EutraCellId;
        public string EutraGroupHopping;
        public string EutraCyclicshift;
        public int EutraDeltaSS;
        public string TriggerSource;
        public int TriggerLevel;
        public double TriggerDelay;
        public int TriggerTimeout;
        public double TriggerMGap;
        /// <summary>
        /// Each measurement switch is paired with the averaging count in the field that follows it,
        /// and both are saved and restored together.
        /// </summary>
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
        public OnOffSelector InBandEmiGraphEutra;
        /// <summary>
        /// These three E-UTRA graph fields are written only with VER_ENDC, otherwise they stay
        /// null.
        /// </summary>
        public string IbeGraphTypeEutra;
        public string IbeScaleEutra;
        public string IbeUnitEutra;
        public OnOffSelector SpectFlatGraph;
        public string SpectFlatGraphType;
        public string SpectFlatScale;
        public OnOffSelector ObwGraph;
        public OnOffSelector SemGraph;

        #region ポート1セグメント大幅改修対応
        //発生ポートCombobox ポートNo
        public static void Save(PanelNR p, string filename)
        {
            // Starts from a new instance on every save, so nothing from an earlier loaded file is
            // carried into the snapshot. Any field that a model, version or ENDC branch skips is
            // left at its default.
            var s = new NRSettings();

            // Port handling depends on the model. MU887000A and MU887001A read the SegPort00 combo
            // boxes, and MU887002A reads SegPort together with its output-port form. Any other
            // model number saves neither port field, so both stay null.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                /* 発生ポートCombobox ポートNo */
                s.NRInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort);
                s.NROutputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                /* 発生ポートCombobox ポートNo */
                s.NRInputPort = ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort);

                // Converts the displayed output-port text into the stored form. "Off" becomes
                // "OFF", a single port such as "Port 3" becomes "PORT3", and Broadcast takes its
                // port list from the output-port form.
                if (p.SegPort.OutputPort == "Off")
                {
                    s.NROutputPort = "OFF";
                }
                else if (p.SegPort.OutputPort == "Broadcast")
                {
                    // Get_OutputPort writes its result straight into NROutputPort through the out
                    // parameter, so no separate variable is involved.
                    p.SegPort.OutputPortForm.Get_OutputPort(out s.NROutputPort);
                    // Drops the first character of the string Get_OutputPort returned. Load
                    // expects what remains to be port names separated by commas, with two or more
                    // names meaning Broadcast.
                    s.NROutputPort = s.NROutputPort.Substring(1);
                }
                else
                {
                    // Example: "Port 12" becomes "PORT12". Load reverses this by replacing "PORT"
                    // with "Port ".
                    s.NROutputPort = p.SegPort.OutputPort.Replace("Port ", "PORT");
                }
            }
            #endregion

            //Band(Selected By OperationBandList)
            s.OperationBand = p.SegBand.OperationBand;
            //UL周波数ch
            s.UlChannel = p.SegUplinkFreqLevel.UlChannel;
            //UL周波数
            s.UlFrequency = p.SegUplinkFreqLevel.UlFrequency;
            //UL入力レベル
            s.UlLevel = p.SegUplinkFreqLevel.UlLevel;
            //DL周波数ch
            s.DlChannel = p.SegDownlinkFreqLevel.DlChannel;
            //DL周波数
            s.DlFrequency = p.SegDownlinkFreqLevel.DlFrequency;
            //DL入力レベル
            s.DlLevel = p.SegDownlinkFreqLevel.DlLevel;

            //DL出力
            s.DlOutput = p.SegDownlinkFreqLevel.DlOutput;

            //DL変調
            s.DlModulation = p.SegDownlinkFreqLevel.DlModulation;
            //Frame Structure
            s.FrameStructure = ExSpecificAnalysisControl.SelectedName(p.SegCell.FrameStructure);

            //Frequency Range
            s.FrequencyRange = ExSpecificAnalysisControl.SelectedName(p.SegCell.FrequencyRange);

            //UL Channel Bandwidth
            s.UlChannelBandwidth = ExSpecificAnalysisControl.SelectedName(p.SegCell.UlChannelBandwidth);

            //UL Subcarrier Spacing
            s.UlSubcarrierSpacing = ExSpecificAnalysisControl.SelectedName(p.SegCell.UlSubcarrierSpacing);

            //Cell ID   0-1007
            s.CellId = p.SegCell.CellId;

            //RMC Waveform : RMCCONFIG
            s.RmcConfig = ExSpecificAnalysisControl.SelectedName(p.SegSignal.RmcConfig);

            //UL RMC Setting
            //RMC Waveform(NRRMC)
            s.RMCWaveform = ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.RMCWaveform);
            //Number of RB
            s.NoOfBR = p.SegUlRmc.NoOfRB;
            //Starting RB
            s.StartingRB = p.SegUlRmc.StartingRB;
            //Modulation
            s.Modulation = ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.UlRmcModulation);

            #region MS024000-D522
            //PUSCH Setting
            //DMRS Duration
            s.DmrsDuration = ExSpecificAnalysisControl.SelectedName(p.SegPhysical.DmrsDuration);
            //Mapping Type
            if (p.checkAplVer() >= p.VER_02_10_45B)
            {
                // Saved only when checkAplVer reports at least VER_02_10_45B. Load applies the
                // same test to the panel it loads into, not to the version that wrote the file.
                s.MappingType = ExSpecificAnalysisControl.SelectedName(p.SegPhysical.MappingType);
            }
            #endregion

            //Antenna Port   0-3
            s.AntennaPort = p.SegPhysical.AntennaPort;

            #region MS024000-D523
            //DMRS-Ul Configuration
            //DMRS Add. Position
            s.DrmsAddPos = p.SegPhysical.DrmsAddPos;
            //DMRS Type A Position
            s.DrmsTypeAPos = p.SegPhysical.DrmsTypeAPos;
            //DMRS-UL-Config Type
            s.UlDrmsConfigType = ExSpecificAnalysisControl.SelectedName(p.SegPhysical.UlDrmsConfigType);
            //Group Hopping
            if (p.checkAplVer() >= p.VER_02_10_10A)
            {
                // Group hopping and sequence hopping are saved together under VER_02_10_10A or
                // later. Load checks each one for null separately.
                s.GroupHopping = ExSpecificAnalysisControl.SelectedName(p.SegPhysical.GroupHopping);
                //Sequence Hopping
                s.SequenceHopping = ExSpecificAnalysisControl.SelectedName(p.SegPhysical.SequenceHopping);
            }
            #endregion

            #region MS024000-D524
            //Measurement Offset
            //0 - 40000
            if (p.checkAplVer() >= p.VER_02_10_15A)
            {
                // Below VER_02_10_15A the offset is not read and stays 0 in the saved snapshot.
                s.MeasOffset = p.SegTxMeasurement.MeasOffset;
            }
            #endregion
            //Pre Phase Correction
            if (p.checkAplVer() >= p.VER_02_10_17A)
            {
                // Below VER_02_10_17A the switch is not read and keeps the OnOffSelector default.
                s.PrePhaseCorr = p.SegTxMeasurement.PrePhaseCorr;
            }

            // With ENDC available, all LTE uplink and PUSCH values come from the SegENDC controls.
            // Without it only the three fixed strings in the else branch are set.
            if (p.VER_ENDC)
            {
                //Signaling
                s.RANOpe = ExSpecificAnalysisControl.SelectedName(p.SegENDC.RANOpe);
                s.ENDCmeasmode = ExSpecificAnalysisControl.SelectedName(p.SegENDC.ENDCmeasmode);

                //LTE Uplink Setting
                //Uplink Channel
                s.EutraUlChannel = p.SegENDC.EutraUpLinkChannel;
                //Uplink Frequency
                s.EutraUlFrequency = p.SegENDC.EutraFrequency;
                //Frame Structure
                s.EutraFrameStructure = ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraFrameStructure);
                //UL Channel Bandwidth
                s.EutraUlChannelBandwidth = ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraCbw);
                //Number of RB
                s.EutraNoOfBR = p.SegENDC.EutraNumberOfRB;
                //Starting RB
                s.EutraStartingRB = p.SegENDC.EutraStartingRB;

                //LTE Uplink Setting/PUSCH Setting
                //Cell ID   0-503
                s.EutraCellId = p.SegENDC.EutraCellId;
                //Group Hopping
                s.EutraGroupHopping = ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraGroupHopping);
                //Cyclic Shift
                s.EutraCyclicshift = ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraCyclicShift);
                //Delta SS    0-29
                s.EutraDeltaSS = p.SegENDC.EutraDeltaSS;
            }
            else
            {
                // These are the same fixed selections Load applies when VER_ENDC is off. A
                // snapshot taken without ENDC therefore matches what such a panel shows after
                // loading.
                s.RANOpe = "NONE";
                s.ENDCmeasmode = "NR";
                s.EutraUlChannelBandwidth = "1.4MHZ";
            }

            #region メジャー18/10大量追加ソースの2
            //TxMeasurement
            //TXMEAS:TCOND
            s.TriggerSource = ExSpecificAnalysisControl.SelectedName(p.SegTrigger.TriggerSource);

            //TriggerLevel
            s.TriggerLevel = p.SegTrigger.TriggerLevel;
            //TriggerDelay
            s.TriggerDelay = p.SegTrigger.TriggerDelay;
            //TriggerTimeout
            s.TriggerTimeout = p.SegTrigger.TriggerTimeout;
            //TriggerMeasurementGap
            s.TriggerMGap = p.SegTrigger.TriggerMGap;

            //Pass/Fail判定条件
            //Power
            s.PowerMeas = p.SegMeasurement.PowerMeas;
            // The averaging count is stored next to its switch even when the switch is off, so the
            // count survives a later switch-on.
            s.PowerMeasAvg = p.SegMeasurement.PowerMeasAvg;

            //Modulation Analysis
            s.ModAnalysis = p.SegMeasurement.ModAnalysis;
            s.ModAnalysisAvg = p.SegMeasurement.ModAnalysisAvg;

            //ACLR
            s.AclrMeas = p.SegMeasurement.AclrMeas;
            s.AclrMeasAvg = p.SegMeasurement.AclrMeasAvg;

            //OBW
            s.ObwMeas = p.SegMeasurement.ObwMeas;
            s.ObwMeasAvg = p.SegMeasurement.ObwMeasAvg;

            //SEM
            s.SemMeas = p.SegMeasurement.SemMeas;
            s.SemMeasAvg = p.SegMeasurement.SemMeasAvg;

            #region MS024000-D277-D278
            //Graph Output Setting

            //GraphOutputの各種設定保存開始
            /* Modulation Analysis */
            s.ModAnaGraphType = ExSpecificAnalysisControl.SelectedName(p.SegGraphModulationAnalysis.GraphType);
            s.ModAnaSymbolPos = ExSpecificAnalysisControl.SelectedName(p.SegGraphModulationAnalysis.SymbolPos);
            s.ModAnaScale = ExSpecificAnalysisControl.SelectedName(p.SegGraphModulationAnalysis.Scale);

            /* IQConstellation */
            s.IqConsteSymbolPos = ExSpecificAnalysisControl.SelectedName(p.SegGraphIQConstellation.SymbolPos);

            /* InBand Emissions */
            s.IbeGraphType = ExSpecificAnalysisControl.SelectedName(p.SegGraphInBandEmissions.GraphType);
            s.IbeScale = ExSpecificAnalysisControl.SelectedName(p.SegGraphInBandEmissions.Scale);
            s.IbeUnit = ExSpecificAnalysisControl.SelectedName(p.SegGraphInBandEmissions.Unit);

            /*InBand Emissions Eutra*/
            //LTE Combinedがパネルに配置されている場合のみ
            //NRswitch活性・非活性による表示切り替えに関する対応
            if (p.VER_ENDC)
            {
                // Read only when VER_ENDC is set. Otherwise the E-UTRA graph fields stay null, and
                // a later load with ENDC on would pass those nulls to SelectItemByValue.
                s.IbeGraphTypeEutra = ExSpecificAnalysisControl.SelectedName(p.SegGraphInBandEmissionsEutra.GraphType);
                s.IbeScaleEutra = ExSpecificAnalysisControl.SelectedName(p.SegGraphInBandEmissionsEutra.Scale);
                s.IbeUnitEutra = ExSpecificAnalysisControl.SelectedName(p.SegGraphInBandEmissionsEutra.Unit);
            }
            /* Spectrun Flatness */
            s.SpectFlatGraphType = ExSpecificAnalysisControl.SelectedName(p.SegGraphSpectrumFlatness.GraphType);
            s.SpectFlatScale = ExSpecificAnalysisControl.SelectedName(p.SegGraphSpectrumFlatness.Scale);
            #endregion
            #endregion

            // The file is written only after every control has been read. An exception thrown
            // while reading a control therefore leaves the existing file as it was.
            s.SaveFile(filename);
        }

        #region ポート1セグメント大幅改修対応
        //発生ポートCombobox ポートNo
        public static void Load(string filename, PanelNR p)
        {
            // Reads the whole snapshot first and then applies it. The order of assignments follows
            // Save: ports, band and frequencies, then cell, RMC, PUSCH, DMRS, ENDC, trigger,
            // measurement and graph settings.
            var s = CvXmlSerializer.ReadFile<NRSettings>(filename);
            // A null result ends the load before FlgRendo is touched, so the panel keeps all its
            // current values and its events stay enabled.
            if (s == null) return;
            //SwitchのイベントOff
            p.FlgRendo = false;

            // The port restore mirrors Save's model branches. For any other model number the port
            // fields in the file are ignored.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                /* 発生ポートCombobox ポートNo */
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.InputPort, s.NRInputPort);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort00.OutputPort, s.NROutputPort);
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Both SegPort load flags are raised before the input port is selected, and this
                // method does not lower them again.
                p.SegPort.IsLoadClicked_apply = true;
                p.SegPort.IsLoadClicked_update = true;
                /* 発生ポートCombobox ポートNo */
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPort.InputPort, s.NRInputPort);
            }
            // The output port of MU887002A is restored here. MU887000A and MU887001A have already
            // restored theirs above through SegPort00.
            if (p.MODEL_NUMBER == "MU887002A" && s.NROutputPort != null)
            {
                // A file with no output port, for example one saved by a model outside the two
                // branches in Save, leaves the output port as it is.
                // A single item means "OFF" or one port. Two or more items mean Broadcast.
                string[] CheckItems = s.NROutputPort.Split(',');

                // ロードするごとにチェック値を初期化する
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

                // Example: "PORT5" selects "Port 5" as the output port and sets only port5. "OFF"
                // selects "Off" and matches no case below, so all twelve port flags stay false.
                if (CheckItems.Length == 1)
                {
                    if (s.NROutputPort == "OFF")
                    { p.SegPort.SetOutputPort("Off"); }
                    else
                    {
                        //[0-9a][0-9b]の変換処理
                        if (s.NROutputPort.Contains("Port "))
                        {
                            // Values in the older display form, such as "Port 5", are applied as
                            // they are and then rewritten to "PORT5" so the switch below can match
                            // them. The call after this block then applies "Port 5" once more.
                            p.SegPort.SetOutputPort(s.NROutputPort);
                            s.NROutputPort = s.NROutputPort.Replace("Port ", "PORT");
                        }
                        // Replacing "PORT" with "Port " undoes Save's conversion, so "PORT10"
                        // becomes "Port 10". Values without "PORT" pass through unchanged.
                        p.SegPort.SetOutputPort(s.NROutputPort.Replace("PORT", "Port "));
                    }

                    // Only exact "PORT1" to "PORT12" match here. Any other single value sets no
                    // port flag.
                    switch (s.NROutputPort)
                    {
                        case "PORT1":
                            p.SegPort.port1 = true; break;
                        case "PORT2":
                            p.SegPort.port2 = true; break;
                        case "PORT3":
                            p.SegPort.port3 = true; break;
                        case "PORT4":
                            p.SegPort.port4 = true; break;
                        case "PORT5":
                            p.SegPort.port5 = true; break;
                        case "PORT6":
                            p.SegPort.port6 = true; break;
                        case "PORT7":
                            p.SegPort.port7 = true; break;
                        case "PORT8":
                            p.SegPort.port8 = true; break;
                        case "PORT9":
                            p.SegPort.port9 = true; break;
                        case "PORT10":
                            p.SegPort.port10 = true; break;
                        case "PORT11":
                            p.SegPort.port11 = true; break;
                        case "PORT12":
                            p.SegPort.port12 = true; break;
                    }
                }
                else
                {
                    // Example: "PORT1,PORT3" selects Broadcast and sets port1 and port3. An item
                    // not spelled exactly as a case is skipped, including one with a space left
                    // after a comma.
                    p.SegPort.SetOutputPort("Broadcast");
                    foreach (string item in CheckItems)
                    {
                        switch (item)
                        {
                            case "PORT1":
                                p.SegPort.port1 = true; break;
                            case "PORT2":
                                p.SegPort.port2 = true; break;
                            case "PORT3":
                                p.SegPort.port3 = true; break;
                            case "PORT4":
                                p.SegPort.port4 = true; break;
                            case "PORT5":
                                p.SegPort.port5 = true; break;
                            case "PORT6":
                                p.SegPort.port6 = true; break;
                            case "PORT7":
                                p.SegPort.port7 = true; break;
                            case "PORT8":
                                p.SegPort.port8 = true; break;
                            case "PORT9":
                                p.SegPort.port9 = true; break;
                            case "PORT10":
                                p.SegPort.port10 = true; break;
                            case "PORT11":
                                p.SegPort.port11 = true; break;
                            case "PORT12":
                                p.SegPort.port12 = true; break;
                        }
                    }
                }
            }
            #endregion

            //Band(Selected By OperationBandList)
            p.SegBand.OperationBand = s.OperationBand;
            //UL周波数ch
            p.SegUplinkFreqLevel.UlChannel = s.UlChannel;
            //UL周波数
            p.SegUplinkFreqLevel.UlFrequency = s.UlFrequency;
            //UL入力レベル
            p.SegUplinkFreqLevel.UlLevel = s.UlLevel;
            //DL周波数ch
            p.SegDownlinkFreqLevel.DlChannel = s.DlChannel;
            //DL周波数
            p.SegDownlinkFreqLevel.DlFrequency = s.DlFrequency;
            //DL入力レベル
            p.SegDownlinkFreqLevel.DlLevel = s.DlLevel;

            //DL出力
            p.SegDownlinkFreqLevel.DlOutput = s.DlOutput;

            //DL変調
            p.SegDownlinkFreqLevel.DlModulation = s.DlModulation;
            //Frame Structure
            ExSpecificAnalysisControl.SelectItemByValue(p.SegCell.FrameStructure, s.FrameStructure);

            //Frequency Range
            ExSpecificAnalysisControl.SelectItemByValue(p.SegCell.FrequencyRange, s.FrequencyRange);

            //UL Channel Bandwidth
            ExSpecificAnalysisControl.SelectItemByValue(p.SegCell.UlChannelBandwidth, s.UlChannelBandwidth);

            //UL Subcarrier Spacing
            ExSpecificAnalysisControl.SelectItemByValue(p.SegCell.UlSubcarrierSpacing, s.UlSubcarrierSpacing);

            //Cell ID   0-1007
            p.SegCell.CellId = s.CellId;

            #region MS024000-D429
            //RMC Waveform : RMCCONFIG
            ExSpecificAnalysisControl.SelectItemByValue(p.SegSignal.RmcConfig, s.RmcConfig);

            //UL RMC Setting
            //RMC Waveform(NRRMC)
            ExSpecificAnalysisControl.SelectItemByValue(p.SegUlRmc.RMCWaveform, s.RMCWaveform);
            //Number of RB
            p.SegUlRmc.NoOfRB = s.NoOfBR;
            //Starting RB
            p.SegUlRmc.StartingRB = s.StartingRB;
            //Modulation
            ExSpecificAnalysisControl.SelectItemByValue(p.SegUlRmc.UlRmcModulation, s.Modulation);

            #region MS024000-D522
            //PUSCH Setting
            //DMRS Duration
            ExSpecificAnalysisControl.SelectItemByValue(p.SegPhysical.DmrsDuration, s.DmrsDuration);
            //Mapping Type
            if (p.checkAplVer() >= p.VER_02_10_45B)
            {
                // Restored only when the running version is at least VER_02_10_45B. Unlike the
                // hopping values below, the file value is passed on without a null test.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegPhysical.MappingType, s.MappingType);
            }
            #endregion

            //Antenna Port   0-3
            p.SegPhysical.AntennaPort = s.AntennaPort;
            #region MS024000-D523
            //DMRS-Ul Configuration
            //DMRS Add. Position
            p.SegPhysical.DrmsAddPos = s.DrmsAddPos;

            //DMRS Type A Position
            p.SegPhysical.DrmsTypeAPos = s.DrmsTypeAPos;

            //DMRS-UL-Config Type
            ExSpecificAnalysisControl.SelectItemByValue(p.SegPhysical.UlDrmsConfigType, s.UlDrmsConfigType);

            //Group Hopping
            if (p.checkAplVer() >= p.VER_02_10_10A)
            {
                // Files written below VER_02_10_10A hold no hopping values, and these null tests
                // leave the current selections in place for them.
                if (s.GroupHopping != null)
                {
                    ExSpecificAnalysisControl.SelectItemByValue(p.SegPhysical.GroupHopping, s.GroupHopping);
                }
                if (s.SequenceHopping != null)
                {
                    //Sequence Hopping
                    ExSpecificAnalysisControl.SelectItemByValue(p.SegPhysical.SequenceHopping, s.SequenceHopping);
                }
            }
            #endregion

            #region MS024000-D524
            //Measurement Offset
            //0 - 40000
            if (p.checkAplVer() >= p.VER_02_10_15A)
            {
                // Below VER_02_10_15A the control keeps its current offset and the file value is
                // ignored.
                p.SegTxMeasurement.MeasOffset = s.MeasOffset;
            }

            #endregion
            //Pre Phase Correction
            if (p.checkAplVer() >= p.VER_02_10_17A)
            {
                // Below VER_02_10_17A the switch keeps its current state and the file value is
                // ignored.
                p.SegTxMeasurement.PrePhaseCorr = s.PrePhaseCorr;
            }

            // With VER_ENDC set, the Eutra values come from the file even if it was saved without
            // ENDC. In that case "NONE", "NR" and "1.4MHZ" are selected, and the numeric Eutra
            // values are 0.
            if (p.VER_ENDC)
            {
                //Signaling
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.RANOpe, s.RANOpe);

                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.ENDCmeasmode, s.ENDCmeasmode);
                //LTE Uplink Setting
                //Uplink Channel
                p.SegENDC.EutraUpLinkChannel = s.EutraUlChannel;

                //Uplink Frequency
                p.SegENDC.EutraFrequency = s.EutraUlFrequency;
                //Frame Structure
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.EutraFrameStructure, s.EutraFrameStructure);
                //UL Channel Bandwidth
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.EutraCbw, s.EutraUlChannelBandwidth);
                //Number of RB
                p.SegENDC.EutraNumberOfRB = s.EutraNoOfBR;
                //Starting RB
                p.SegENDC.EutraStartingRB = s.EutraStartingRB;

                //LTE Uplink Setting/PUSCH Setting
                //Cell ID   0-503
                p.SegENDC.EutraCellId = s.EutraCellId;
                //Group Hopping
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.EutraGroupHopping, s.EutraGroupHopping);
                //Cyclic Shift
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.EutraCyclicShift, s.EutraCyclicshift);
                //Delta SS    0-29
                p.SegENDC.EutraDeltaSS = s.EutraDeltaSS;
            }
            else
            {
                // Without ENDC the file's ENDC values are ignored, and the same fixed selections
                // that Save writes are applied instead.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.RANOpe, "NONE");
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.ENDCmeasmode, "NR");
                ExSpecificAnalysisControl.SelectItemByValue(p.SegENDC.EutraCbw, "1.4MHZ");
            }

            #region メジャー18/10大量追加ソースの2
            //TxMeasurement
            //TXMEAS:TCOND
            ExSpecificAnalysisControl.SelectItemByValue(p.SegTrigger.TriggerSource, s.TriggerSource);

            //TriggerLevel
            p.SegTrigger.TriggerLevel = s.TriggerLevel;
            //TriggerDelay
            p.SegTrigger.TriggerDelay = s.TriggerDelay;
            //TriggerTimeout
            p.SegTrigger.TriggerTimeout = s.TriggerTimeout;
            //TriggerMeasurementGap
            p.SegTrigger.TriggerMGap = s.TriggerMGap;

            //Pass/Fail判定条件
            //Power
            p.SegMeasurement.PowerMeas = s.PowerMeas;
            p.SegMeasurement.PowerMeasAvg = s.PowerMeasAvg;

            //Modulation Analysis
            p.SegMeasurement.ModAnalysis = s.ModAnalysis;
            p.SegMeasurement.ModAnalysisAvg = s.ModAnalysisAvg;

            //ACLR
            p.SegMeasurement.AclrMeas = s.AclrMeas;
            p.SegMeasurement.AclrMeasAvg = s.AclrMeasAvg;

            //OBW
            p.SegMeasurement.ObwMeas = s.ObwMeas;
            p.SegMeasurement.ObwMeasAvg = s.ObwMeasAvg;

            //SEM
            p.SegMeasurement.SemMeas = s.SemMeas;
            p.SegMeasurement.SemMeasAvg = s.SemMeasAvg;

            #region MS024000-D277-D278

            /* Modulation Analysis */
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysis.GraphType, s.ModAnaGraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysis.SymbolPos, s.ModAnaSymbolPos);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphModulationAnalysis.Scale, s.ModAnaScale);

            /* IQConstellation */
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphIQConstellation.SymbolPos, s.IqConsteSymbolPos);

            /* InBand Emissions */
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissions.GraphType, s.IbeGraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissions.Scale, s.IbeScale);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissions.Unit, s.IbeUnit);
            //LTE Combinedがパネルに配置されている場合のみ
            //NRswitch活性・非活性による表示切り替えに関する対応
            if (p.VER_ENDC)
            {
                // E-UTRA graph settings are restored only with VER_ENDC, the same condition under
                // which Save wrote them.
                ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissionsEutra.GraphType, s.IbeGraphTypeEutra);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissionsEutra.Scale, s.IbeScaleEutra);
                ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphInBandEmissionsEutra.Unit, s.IbeUnitEutra);
            }

            /* Spectrun Flatness */
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphSpectrumFlatness.GraphType, s.SpectFlatGraphType);
            ExSpecificAnalysisControl.SelectItemByValue(p.SegGraphSpectrumFlatness.Scale, s.SpectFlatScale);
            #endregion
            #endregion

            //SwitchのイベントOn
            p.FlgRendo = true;
        }

        //周波数更新処理
        public static void SetVsgFreq(PanelNR p, double chFreq)
        {
            // Writes chFreq to the VSG segment first and then hands that segment to
            // ReadVsgSettings on a new NRSettings. The instance is local to this method and is
            // never saved to a file.
            var ns = new NRSettings();
            p.SegVsg.Frequency = chFreq;

            // Called after the assignment, so the segment it receives already carries chFreq.
            ns.ReadVsgSettings(p.SegVsg);
        }
        #endregion
    }
}
