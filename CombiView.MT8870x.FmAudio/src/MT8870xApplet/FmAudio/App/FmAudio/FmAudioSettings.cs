/*
 * Saves the FM audio panel's settings to an XML file and restores them from one. Save builds a new
 * instance and copies values into it from the panel's segments in a fixed order: common settings,
 * TxFm, TxAudio, RxFm, the analog and digital Rx audio tone lists, graph axes, then the VSG
 * selections. It then writes the instance through the inherited SaveFile. Load reads an instance
 * with CvXmlSerializer and pushes the values back into the same segments. Selector choices are
 * stored as text or ints and reselected by value or display text. Tone dictionaries are flattened
 * into lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    /// <summary>
    /// Holds every persisted FM audio panel value as a public field, alongside the VSG fields it
    /// inherits from CellularSettings. The static Save and Load methods convert between an instance
    /// of this class and a live PanelFmAudio.
    /// </summary>
    public class FmAudioSettings : CellularSettings
    {
        /// <summary>
        /// Fixed file name for these settings. Save and Load take the full path as a parameter and
        /// do not read this field themselves.
        /// </summary>
        public static readonly string Filename = "FM Audio Settings.xml";

        /// <summary>
        /// Written from the DUT selector's selected value as a string, but Load reselects it by
        /// display text. The saved string must therefore match the text the selector shows.
        /// </summary>
        public string DutType;
        /// <summary>
        /// Written from the audio port selector's value string and restored with SelectByValue.
        /// This field and the next are only touched when the AudioInterface control is enabled.
        /// </summary>
        public string TestSetRolrAudioPort;
        public string TestSetRoleRfTestPort;

        /// <summary>
        /// Port fields are stored from the selected item's name but restored with
        /// SelectItemByValue, so a stored name must also be usable as that control's value.
        /// </summary>
        public string FmInputPort;
        public string FmOutputPort;
        /// <summary>
        /// Text of the selected value of each digital audio selector. These fields are written only
        /// when the AudioInterface control is enabled; otherwise they stay null in the saved file.
        /// </summary>
        public string AudioInterface;
        public string DigitalAudioI2sSckWsDirection;
        public string DigitalAudioI2sMckDirection;
        /// <summary>
        /// Word lengths are converted to int with ToInt when saving and passed back as ints to
        /// SelectItemByValue. They stay 0 when the audio interface section was disabled at save
        /// time.
        /// </summary>
        public int DigitalAudioI2SInputWordLengthBits;
        public int DigitalAudioI2SOutputWordLengthBits;

        /// <summary>
        /// TxFm numeric values are copied straight from the segment's properties; the text fields
        /// hold selected-value text.
        /// </summary>
        public double TxFm_Frequency;
        public double TxFm_InputLevel;
        public string TxFm_InputLevelUnit;
        public double TxFm_Obw;
        public string TxFm_TrggerSource;
        /// <summary>
        /// Trigger level comes from a selector's value converted to int, unlike the trigger delay,
        /// which is a plain double property.
        /// </summary>
        public int TxFm_TrggerLevel;
        public double TxFm_TrggerDelay;
        public int TxFm_TrggerTimeout;
        public string TxFm_StrageMode;
        public double TxFm_StrageCount;
        public string TxFm_AudioModulation;
        /// <summary>
        /// 左chフィルタ
        /// </summary>
        public string TxFm_Lef_HighpassFilter;
        public string TxFm_Lef_LowpassFilter;
        public string TxFm_Lef_DeEmphasisFilter;
        public string TxFm_Lef_BandpassFilter;
        /// <summary>
        /// 右chフィルタ
        /// </summary>
        public string TxFm_Rig_HighpassFilter;
        public string TxFm_Rig_LowpassFilter;
        public string TxFm_Rig_DeEmphasisFilter;
        public string TxFm_Rig_BandpassFilter;
        /// <summary>
        /// Copied as the OnOffSelector value itself rather than as text.
        /// </summary>
        public OnOffSelector TxFm_RdsAnalysis;

        /// <summary>
        /// TxAudio values use the same pattern as TxFm: plain numbers for sampling rate and storage
        /// count, and selector text for the rest.
        /// </summary>
        public string TxAud_InputRange;
        public double TxAud_SamplingRate;
        public string TxAud_StrageMode;
        public double TxAud_StrageCount;
        public string TxAud_AudioModulation;
        /// <summary>
        /// 左chフィルタ
        /// </summary>
        public string TxAud_Lef_HighpassFilter;
        public string TxAud_Lef_LowpassFilter;
        public string TxAud_Lef_DeEmphasisFilter;
        public string TxAud_Lef_BandpassFilter;
        /// <summary>
        /// 右chフィルタ
        /// </summary>
        public string TxAud_Rig_HighpassFilter;
        public string TxAud_Rig_LowpassFilter;
        public string TxAud_Rig_DeEmphasisFilter;
        public string TxAud_Rig_BandpassFilter;

        /// <summary>
        /// RxFm level, frequency and the three on/off switches are copied directly. The level unit
        /// and audio modulation are stored as selector text.
        /// </summary>
        public double RxFm_Level;
        public string RxFm_LevelUnit;
        public double RxFm_Frequency;
        public OnOffSelector RxFm_Output;
        public OnOffSelector RxFm_Modulation;
        public OnOffSelector RxFm_FmSingleGeneration;
        public string RxFm_AudioModulation;
        /// <summary>
        /// These lists are created empty with the object, so Save only needs to fill them. Each
        /// list holds the tone entries of one channel, taken from that channel's ToneInfos
        /// dictionary values in enumeration order.
        /// </summary>
        public List<ToneInfo> RxFm_Lef_ToneInfos = new List<ToneInfo>();
        public List<ToneInfo> RxFm_Rig_ToneInfos = new List<ToneInfo>();
        public List<ToneInfo> RxAudAna_Lef_ToneInfos = new List<ToneInfo>();
        public List<ToneInfo> RxAudAna_Rig_ToneInfos = new List<ToneInfo>();
        public List<ToneInfo> RxAudDig_Lef_ToneInfos = new List<ToneInfo>();
        public List<ToneInfo> RxAudDig_Rig_ToneInfos = new List<ToneInfo>();
        /// <summary>
        /// Sampling rate for the digital Rx audio segment, copied directly in both directions.
        /// </summary>
        public double RxAudDig_SamplingRate;

        /// <summary>FM Demodulation (AF): Time Domain X Axis Range</summary>
        public double FmDmd_TdXAxisRange;
        /// <summary>FM Demodulation (AF): Frequency Deviation, Time Domain Y Axis Scale</summary>
        public double FmDmd_TdYAxisScaleFM;
        /// <summary>FM Demodulation (AF): Audio Level, Time Domain Y Axis Scale L/Mono</summary>
        public double FmDmd_TdYAxisScaleL;
        /// <summary>
        /// Right channel time domain Y scale for the FM demodulation graph.
        /// </summary>
        public double FmDmd_TdYAxisScaleR;

        /// <summary>
        /// Spectrum monitor X range and left/right Y scales for the FM demodulation graph, copied
        /// from and to the Spemoni properties.
        /// </summary>
        public double FmDmd_SmXAxisRange;
        public double FmDmd_SmYAxisScaleLR;
        public double FmDmd_SmYAxisScaleL;
        public double FmDmd_SmYAxisScaleR;

        /// <summary>Audio Measure (AF): Analog, Time Domain X Axis Range</summary>
        public double AudAna_TdXAxisRange;
        /// <summary>
        /// Left/right time domain Y scales for the analog audio graph.
        /// </summary>
        public double AudAna_TdYAxisScaleL;
        public double AudAna_TdYAxisScaleR;

        /// <summary>
        /// Spectrum monitor settings for the analog audio graph.
        /// </summary>
        public double AudAna_SmXAxisRange;
        public double AudAna_SmYAxisScaleL;
        public double AudAna_SmYAxisScaleR;

        /// <summary>Audio Measure (AF): Digital, Time Domain X Axis Range</summary>
        public double AudDig_TdXAxisRange;
        /// <summary>
        /// Left/right time domain Y scales for the digital audio graph.
        /// </summary>
        public double AudDig_TdYAxisScaleL;
        public double AudDig_TdYAxisScaleR;

        /// <summary>
        /// Spectrum monitor settings for the digital audio graph.
        /// </summary>
        public double AudDig_SmXAxisRange;
        public double AudDig_SmYAxisScaleL;
        public double AudDig_SmYAxisScaleR;

        #region Save
        /// <summary>
        /// Captures the current state of panel p and writes it to filename. Fields whose section is
        /// skipped keep their default values, because the instance is freshly created.
        /// </summary>
        public static void Save(PanelFmAudio p, string filename)
        {
            // A new instance is used so nothing from a previous load leaks into the file. For
            // example, disabled audio interface fields are saved as null or 0.
            var t = new FmAudioSettings();

            // Common settings
            //
            var c = p.SegCommonSettings;
            // The DUT type and port roles are only captured when the AudioInterface control is
            // enabled, matching the same check in Load.
            if (ExSpecificAnalysisControl.IsEnabled(c.AudioInterface))
            {
                t.DutType = c.DutSelector.SelectedValue().ToString();
                t.TestSetRolrAudioPort = c.AudioPortSelector.SelectedValue().ToString();
                t.TestSetRoleRfTestPort = c.RfTestPortSelector.SelectedValue().ToString();
            }
            // Both FM ports are saved regardless of the audio interface state.
            t.FmInputPort = ExSpecificAnalysisControl.SelectedName(c.FMInputPort);
            t.FmOutputPort = ExSpecificAnalysisControl.SelectedName(c.FMOutputPort);
            if (ExSpecificAnalysisControl.IsEnabled(c.AudioInterface))
            {
                t.AudioInterface = ExSpecificAnalysisControl.SelectedValue2Text(c.AudioInterface);
                t.DigitalAudioI2sMckDirection = ExSpecificAnalysisControl.SelectedValue2Text(c.DigitalAudioI2sMckDirection);
                t.DigitalAudioI2sSckWsDirection = ExSpecificAnalysisControl.SelectedValue2Text(c.DigitalAudioI2sSckWsDirection);

                // Word length selectors hold numeric values; ToInt turns the selected value into
                // the int stored in the file.
                t.DigitalAudioI2SInputWordLengthBits = c.DigitalAudioI2SInputWordLengthBits.SelectedValue().ToInt();
                t.DigitalAudioI2SOutputWordLengthBits = c.DigitalAudioI2SOutputWordLengthBits.SelectedValue().ToInt();
            }

            // TxFm
            //
            var f = p.SegTxFm;
            t.TxFm_Frequency = f.Frequency;
            t.TxFm_InputLevel = f.InputLevel;
            t.TxFm_Obw = f.Obw;
            t.TxFm_TrggerSource = ExSpecificAnalysisControl.SelectedValue2Text(f.TriggerSource);
            // Trigger level and trigger timeout are selector values converted to int. Frequency,
            // input level, OBW and delay are read as numbers from the segment.
            t.TxFm_TrggerLevel = f.TriggerLevel.SelectedValue().ToInt();
            t.TxFm_TrggerDelay = f.TriggerDelay;
            t.TxFm_TrggerTimeout = f.TriggerTimeout.SelectedValue().ToInt();
            t.TxFm_StrageMode = ExSpecificAnalysisControl.SelectedValue2Text(f.StorageMode);
            t.TxFm_StrageCount = f.StorageCount;
            t.TxFm_AudioModulation = ExSpecificAnalysisControl.SelectedValue2Text(f.AudioModulation);
            // 左chフィルタ
            var txfm_l = f.LeftFilter;
            t.TxFm_Lef_HighpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_l.HighPassFilter);
            t.TxFm_Lef_LowpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_l.LowPassFilter);
            t.TxFm_Lef_DeEmphasisFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_l.DeEmphasisFilter);
            t.TxFm_Lef_BandpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_l.BandPassFilter);
            // 右chフィルタ
            var txfm_r = f.RightFilter;
            t.TxFm_Rig_HighpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_r.HighPassFilter);
            t.TxFm_Rig_LowpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_r.LowPassFilter);
            t.TxFm_Rig_DeEmphasisFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_r.DeEmphasisFilter);
            t.TxFm_Rig_BandpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txfm_r.BandPassFilter);
            // The RDS analysis switch is stored as its OnOffSelector value.
            t.TxFm_RdsAnalysis = f.RDSAnalysis;

            // TxAudio
            //
            var a = p.SegTxAudio;
            // TxAudio selectors are stored as the text of their selected values so Load can
            // reselect them by value.
            t.TxAud_InputRange = ExSpecificAnalysisControl.SelectedValue2Text(a.InputRange);
            t.TxAud_SamplingRate = a.SamplingRate;
            t.TxAud_StrageMode = ExSpecificAnalysisControl.SelectedValue2Text(a.StorageMode);
            t.TxAud_StrageCount = a.StorageCount;
            t.TxAud_AudioModulation = ExSpecificAnalysisControl.SelectedValue2Text(a.AudioModulation);
            // 左chフィルタ
            var txaud_l = a.LeftFilter;
            t.TxAud_Lef_HighpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_l.HighPassFilter);
            t.TxAud_Lef_LowpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_l.LowPassFilter);
            t.TxAud_Lef_DeEmphasisFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_l.DeEmphasisFilter);
            t.TxAud_Lef_BandpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_l.BandPassFilter);
            // 右chフィルタ
            var txaud_r = a.RightFilter;
            t.TxAud_Rig_HighpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_r.HighPassFilter);
            t.TxAud_Rig_LowpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_r.LowPassFilter);
            t.TxAud_Rig_DeEmphasisFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_r.DeEmphasisFilter);
            t.TxAud_Rig_BandpassFilter = ExSpecificAnalysisControl.SelectedValue2Text(txaud_r.BandPassFilter);

            // RxFm
            //
            var r = p.SegRxFm;
            t.RxFm_Level = r.Level;
            t.RxFm_LevelUnit = ExSpecificAnalysisControl.SelectedValue2Text(r.LevelUnit);
            t.RxFm_Frequency = r.Frequency;
            t.RxFm_Output = r.Output;
            t.RxFm_Modulation = r.Modulation;
            t.RxFm_FmSingleGeneration = r.FMSignalGeneration;
            t.RxFm_AudioModulation = ExSpecificAnalysisControl.SelectedValue2Text(r.AudioModulation);
            // For each Rx channel, the list is cleared and then filled from the channel's
            // ToneInfos dictionary values. The dictionary keys are not stored; Load rebuilds them
            // through AddToneInfo.
            t.RxFm_Lef_ToneInfos.Clear();
            foreach (var x in r.LeftChannel.ToneInfos.Values)
            {
                t.RxFm_Lef_ToneInfos.Add(x);
            }
            t.RxFm_Rig_ToneInfos.Clear();
            foreach (var x in r.RightChannel.ToneInfos.Values)
            {
                t.RxFm_Rig_ToneInfos.Add(x);
            }
            // Same flattening for the analog Rx audio segment, left then right.
            t.RxAudAna_Lef_ToneInfos.Clear();
            foreach (var x in p.SegRxAudioAnalog.LeftChannel.ToneInfos.Values)
            {
                t.RxAudAna_Lef_ToneInfos.Add(x);
            }
            t.RxAudAna_Rig_ToneInfos.Clear();
            foreach (var x in p.SegRxAudioAnalog.RightChannel.ToneInfos.Values)
            {
                t.RxAudAna_Rig_ToneInfos.Add(x);
            }
            // Same flattening for the digital Rx audio segment.
            t.RxAudDig_Lef_ToneInfos.Clear();
            foreach (var x in p.SegRxAudioDigital.LeftChannel.ToneInfos.Values)
            {
                t.RxAudDig_Lef_ToneInfos.Add(x);
            }
            t.RxAudDig_Rig_ToneInfos.Clear();
            foreach (var x in p.SegRxAudioDigital.RightChannel.ToneInfos.Values)
            {
                t.RxAudDig_Rig_ToneInfos.Add(x);
            }
            t.RxAudDig_SamplingRate = p.SegRxAudioDigital.SamplingRate;

            // Graph
            // 
            var g = p.SegGraphFmDemodAf;
            // Axis ranges and scales are copied as plain doubles from each graph segment.
            t.FmDmd_TdXAxisRange = g.TimeDomainXAxisRange;
            t.FmDmd_TdYAxisScaleFM = g.TimeDomainYAxisScaleFm;
            t.FmDmd_TdYAxisScaleL = g.TimeDomainYAxisScaleLeft;
            t.FmDmd_TdYAxisScaleR = g.TimeDomainYAxisScaleRight;

            t.FmDmd_SmXAxisRange = g.SpemoniXAxisRange;
            t.FmDmd_SmYAxisScaleL = g.SpemoniYAxisScaleLeft;
            t.FmDmd_SmYAxisScaleR = g.SpemoniYAxisScaleRight;

            // Analog audio graph: time domain and spectrum monitor values.
            var a1 = p.SegGraphAudioAfAnalog;
            t.AudAna_TdXAxisRange = a1.TimeDomainXAxisRange;
            t.AudAna_TdYAxisScaleL = a1.TimeDomainYAxisScaleLeft;
            t.AudAna_TdYAxisScaleR = a1.TimeDomainYAxisScaleRight;

            t.AudAna_SmXAxisRange = a1.SpemoniXAxisRange;
            t.AudAna_SmYAxisScaleL = a1.SpemoniYAxisScaleLeft;
            t.AudAna_SmYAxisScaleR = a1.SpemoniYAxisScaleRight;

            // Digital audio graph: same six values as the analog graph.
            var a2 = p.SegGraphAudioAfDigital;
            t.AudDig_TdXAxisRange = a2.TimeDomainXAxisRange;
            t.AudDig_TdYAxisScaleL = a2.TimeDomainYAxisScaleLeft;
            t.AudDig_TdYAxisScaleR = a2.TimeDomainYAxisScaleRight;

            t.AudDig_SmXAxisRange = a2.SpemoniXAxisRange;
            t.AudDig_SmYAxisScaleL = a2.SpemoniYAxisScaleLeft;
            t.AudDig_SmYAxisScaleR = a2.SpemoniYAxisScaleRight;


            // VSG selector names are copied into the inherited fields before SaveFile, so they are
            // included in the written file.
            t.ReadVsgSettings(p.SegVsg);

            // Writes this instance through the inherited SaveFile.
            t.SaveFile(filename);
        }
        #endregion

        #region Load
        /// <summary>
        /// Reads filename and applies its values to panel p in the same section order Save uses.
        /// </summary>
        public static void Load(string filename, PanelFmAudio p)
        {
            // If reading yields null, the method returns at once and the panel is left as it was.
            FmAudioSettings t = CvXmlSerializer.ReadFile<FmAudioSettings>(filename);
            if (t == null) return;

            // Common settings
            //
            var c = p.SegCommonSettings;
            // This check uses the panel's current AudioInterface state, not anything in the file.
            // Saved DUT and port values are ignored while that control is disabled.
            if (ExSpecificAnalysisControl.IsEnabled(c.AudioInterface))
            {
                // DUT is matched by display text; the two port roles are matched by value.
                c.DutSelector.SelectByDisplayText(t.DutType);
                c.AudioPortSelector.SelectByValue(t.TestSetRolrAudioPort);
                c.RfTestPortSelector.SelectByValue(t.TestSetRoleRfTestPort);
            }
            // FM ports are always reselected, using the stored selected names as values.
            ExSpecificAnalysisControl.SelectItemByValue(c.FMInputPort, t.FmInputPort);
            ExSpecificAnalysisControl.SelectItemByValue(c.FMOutputPort, t.FmOutputPort);
            if (ExSpecificAnalysisControl.IsEnabled(c.AudioInterface))
            {
                ExSpecificAnalysisControl.SelectItemByValue(c.AudioInterface, t.AudioInterface);
                ExSpecificAnalysisControl.SelectItemByValue(c.DigitalAudioI2sMckDirection, t.DigitalAudioI2sMckDirection);
                ExSpecificAnalysisControl.SelectItemByValue(c.DigitalAudioI2sSckWsDirection, t.DigitalAudioI2sSckWsDirection);

                // The stored int word lengths are passed to SelectItemByValue to pick matching
                // items.
                ExSpecificAnalysisControl.SelectItemByValue(c.DigitalAudioI2SInputWordLengthBits, t.DigitalAudioI2SInputWordLengthBits);
                ExSpecificAnalysisControl.SelectItemByValue(c.DigitalAudioI2SOutputWordLengthBits, t.DigitalAudioI2SOutputWordLengthBits);
            }

            // TxFm
            //
            var txfm_ = p.SegTxFm;
            // Numeric TxFm values are assigned to segment properties; selectors are reselected
            // from the stored text or ints.
            txfm_.Frequency = t.TxFm_Frequency;
            txfm_.InputLevel = t.TxFm_InputLevel;
            txfm_.Obw = t.TxFm_Obw;
            ExSpecificAnalysisControl.SelectItemByValue(txfm_.TriggerSource, t.TxFm_TrggerSource);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_.TriggerLevel, t.TxFm_TrggerLevel);
            txfm_.TriggerDelay = t.TxFm_TrggerDelay;
            ExSpecificAnalysisControl.SelectItemByValue(txfm_.TriggerTimeout, t.TxFm_TrggerTimeout);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_.StorageMode, t.TxFm_StrageMode);
            txfm_.StorageCount = t.TxFm_StrageCount;
            ExSpecificAnalysisControl.SelectItemByValue(txfm_.AudioModulation, t.TxFm_AudioModulation);
            // 左chフィルタ
            var txfm_l = txfm_.LeftFilter;
            ExSpecificAnalysisControl.SelectItemByValue(txfm_l.HighPassFilter, t.TxFm_Lef_HighpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_l.LowPassFilter, t.TxFm_Lef_LowpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_l.DeEmphasisFilter, t.TxFm_Lef_DeEmphasisFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_l.BandPassFilter, t.TxFm_Lef_BandpassFilter);
            // 右chフィルタ
            var txfm_r = txfm_.RightFilter;
            ExSpecificAnalysisControl.SelectItemByValue(txfm_r.HighPassFilter, t.TxFm_Rig_HighpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_r.LowPassFilter, t.TxFm_Rig_LowpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_r.DeEmphasisFilter, t.TxFm_Rig_DeEmphasisFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txfm_r.BandPassFilter, t.TxFm_Rig_BandpassFilter);
            // The RDS analysis switch is assigned back as an OnOffSelector value.
            txfm_.RDSAnalysis = t.TxFm_RdsAnalysis;

            // TxAudio
            //
            var txaud_ = p.SegTxAudio;
            // TxAudio is restored the same way, including both channel filter sets.
            ExSpecificAnalysisControl.SelectItemByValue(txaud_.InputRange, t.TxAud_InputRange);
            txaud_.SamplingRate = t.TxAud_SamplingRate;
            ExSpecificAnalysisControl.SelectItemByValue(txaud_.StorageMode, t.TxAud_StrageMode);
            txaud_.StorageCount = t.TxAud_StrageCount;
            ExSpecificAnalysisControl.SelectItemByValue(txaud_.AudioModulation, t.TxAud_AudioModulation);
            // 左chフィルタ
            var txaud_l = txaud_.LeftFilter;
            ExSpecificAnalysisControl.SelectItemByValue(txaud_l.HighPassFilter, t.TxAud_Lef_HighpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txaud_l.LowPassFilter, t.TxAud_Lef_LowpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txaud_l.DeEmphasisFilter, t.TxAud_Lef_DeEmphasisFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txaud_l.BandPassFilter, t.TxAud_Lef_BandpassFilter);
            // 右chフィルタ
            var txaud_r = txaud_.RightFilter;
            ExSpecificAnalysisControl.SelectItemByValue(txaud_r.HighPassFilter, t.TxAud_Rig_HighpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txaud_r.LowPassFilter, t.TxAud_Rig_LowpassFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txaud_r.DeEmphasisFilter, t.TxAud_Rig_DeEmphasisFilter);
            ExSpecificAnalysisControl.SelectItemByValue(txaud_r.BandPassFilter, t.TxAud_Rig_BandpassFilter);

            // RxFm
            //
            var rxfm_ = p.SegRxFm;
            // RxFm scalar settings first, then the tone lists.
            rxfm_.Level = t.RxFm_Level;
            ExSpecificAnalysisControl.SelectItemByValue(rxfm_.LevelUnit, t.RxFm_LevelUnit);
            rxfm_.Frequency = t.RxFm_Frequency;
            rxfm_.Output = t.RxFm_Output;
            rxfm_.Modulation = t.RxFm_Modulation;
            rxfm_.FMSignalGeneration = t.RxFm_FmSingleGeneration;
            ExSpecificAnalysisControl.SelectItemByValue(rxfm_.AudioModulation, t.RxFm_AudioModulation);
            // Each stored tone is handed to the channel's AddToneInfo in saved order, left channel
            // before right.
            foreach (var x in t.RxFm_Lef_ToneInfos)
            {
                rxfm_.LeftChannel.AddToneInfo(x);
            }
            foreach (var x in t.RxFm_Rig_ToneInfos)
            {
                rxfm_.RightChannel.AddToneInfo(x);
            }
            // AfToneNumber ends at 1 for both channels. Assigning 2 first means the final
            // assignment is a change of value even if a channel already held 1.
            rxfm_.LeftChannel.AfToneNumber = 2;
            rxfm_.RightChannel.AfToneNumber = 2;
            rxfm_.LeftChannel.AfToneNumber = 1;
            rxfm_.RightChannel.AfToneNumber = 1;
            // Analog Rx tones are added, and then each channel's AfToneNumber goes 2 then 1, as
            // for RxFm.
            foreach (var x in t.RxAudAna_Lef_ToneInfos)
            {
                p.SegRxAudioAnalog.LeftChannel.AddToneInfo(x);
            }
            foreach (var x in t.RxAudAna_Rig_ToneInfos)
            {
                p.SegRxAudioAnalog.RightChannel.AddToneInfo(x);
            }
            p.SegRxAudioAnalog.LeftChannel.AfToneNumber = 2;
            p.SegRxAudioAnalog.LeftChannel.AfToneNumber = 1;
            p.SegRxAudioAnalog.RightChannel.AfToneNumber = 2;
            p.SegRxAudioAnalog.RightChannel.AfToneNumber = 1;
            // Digital Rx tones are added, with the same 2-then-1 AfToneNumber sequence, before the
            // sampling rate is restored.
            foreach (var x in t.RxAudDig_Lef_ToneInfos)
            {
                p.SegRxAudioDigital.LeftChannel.AddToneInfo(x);
            }
            foreach (var x in t.RxAudDig_Rig_ToneInfos)
            {
                p.SegRxAudioDigital.RightChannel.AddToneInfo(x);
            }
            p.SegRxAudioDigital.LeftChannel.AfToneNumber = 2;
            p.SegRxAudioDigital.LeftChannel.AfToneNumber = 1;
            p.SegRxAudioDigital.RightChannel.AfToneNumber = 2;
            p.SegRxAudioDigital.RightChannel.AfToneNumber = 1;
            p.SegRxAudioDigital.SamplingRate = t.RxAudDig_SamplingRate;

            // VSG selections are restored from the inherited fields before the graph settings are
            // applied.
            t.FillVsgSettings(p.SegVsg);

            // Graph
            // 
            var g = p.SegGraphFmDemodAf;
            // Graph axes are assigned back as plain doubles, mirroring Save.
            g.TimeDomainXAxisRange = t.FmDmd_TdXAxisRange;
            g.TimeDomainYAxisScaleFm = t.FmDmd_TdYAxisScaleFM;
            g.TimeDomainYAxisScaleLeft = t.FmDmd_TdYAxisScaleL;
            g.TimeDomainYAxisScaleRight = t.FmDmd_TdYAxisScaleR;

            g.SpemoniXAxisRange = t.FmDmd_SmXAxisRange;
            g.SpemoniYAxisScaleLeft = t.FmDmd_SmYAxisScaleL;
            g.SpemoniYAxisScaleRight = t.FmDmd_SmYAxisScaleR;

            // Analog audio graph values restored.
            var a1 = p.SegGraphAudioAfAnalog;
            a1.TimeDomainXAxisRange = t.AudAna_TdXAxisRange;
            a1.TimeDomainYAxisScaleLeft = t.AudAna_TdYAxisScaleL;
            a1.TimeDomainYAxisScaleRight = t.AudAna_TdYAxisScaleR;

            a1.SpemoniXAxisRange = t.AudAna_SmXAxisRange;
            a1.SpemoniYAxisScaleLeft = t.AudAna_SmYAxisScaleL;
            a1.SpemoniYAxisScaleRight = t.AudAna_SmYAxisScaleR;

            // Digital audio graph values restored.
            var a2 = p.SegGraphAudioAfDigital;
            a2.TimeDomainXAxisRange = t.AudDig_TdXAxisRange;
            a2.TimeDomainYAxisScaleLeft = t.AudDig_TdYAxisScaleL;
            a2.TimeDomainYAxisScaleRight = t.AudDig_TdYAxisScaleR;

            a2.SpemoniXAxisRange = t.AudDig_SmXAxisRange;
            a2.SpemoniYAxisScaleLeft = t.AudDig_SmYAxisScaleL;
            a2.SpemoniYAxisScaleRight = t.AudDig_SmYAxisScaleR;
        }

        /// <summary>
        /// Copies the selected names of the waveform list, file selector and pattern selector into
        /// the inherited Vsg_ fields. Save calls this just before writing.
        /// </summary>
        protected void ReadVsgSettings(SegmentFmVsg src)
        {
            this.Vsg_SelectWaveformToLoad = src.WaveformList.SelectedName();
            this.Vsg_SelectWaveform = src.FileSelector.SelectedName();
            this.Vsg_SelectPatternFromWaveform = src.PatternSelector.SelectedName();
        }

        /// <summary>
        /// Reselects the three VSG selectors by display text, so each saved name must equal an
        /// item's displayed text. The waveform list is set first, then the file, then the pattern.
        /// </summary>
        public void FillVsgSettings(SegmentFmVsg dst)
        {
            dst.WaveformList.SelectItemByDisplayText(this.Vsg_SelectWaveformToLoad);
            dst.FileSelector.SelectItemByDisplayText(this.Vsg_SelectWaveform);
            dst.PatternSelector.SelectItemByDisplayText(this.Vsg_SelectPatternFromWaveform);
        }
        #endregion
    }
}
