/*
 * Copies vector signal generator settings between an on-screen segment and the public fields of
 * this class, which derives from CvXmlSerializer. Each ReadVsgSettings overload pulls level,
 * frequency, output, modulation and the three waveform selections from a segment into the fields.
 * Each FillVsgSettings overload pushes them back, restoring each combo selection by its display
 * text. The SegmentVsgAWGN overloads also carry the AWGN switch and level; the SegmentVsg
 * overloads leave those two fields alone.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{    
    public class CellularSettings : CvXmlSerializer
    {
        public double Vsg_Level;
        public double Vsg_Frequency;
        public UI.OnOffSelector Vsg_Output;
        public UI.OnOffSelector Vsg_Modulation;
        public UI.OnOffSelector Vsg_Awgn;
        /// <summary>
        /// Touched only by the SegmentVsgAWGN overloads, so a read from a plain SegmentVsg keeps
        /// whatever value an earlier AWGN read left here.
        /// </summary>
        public Int32 Vsg_AwgnLevel;

        public string Vsg_SelectWaveformToLoad;
        public string Vsg_SelectWaveform;
        public string Vsg_SelectPatternFromWaveform;

        public string Vsg_NbIotSelectWaveformToLoad;
        public string Vsg_NbIotSelectWaveform;
        public string Vsg_NbIotSelectPatternFromWaveform;

        /// <summary>
        /// Stores selections as display names rather than indexes; each cast throws
        /// InvalidCastException if the segment's control is not the expected combo type.
        /// </summary>
        protected void ReadVsgSettings(CombiView.MT8870x.Common.UI.SegmentVsg src)
        {
            Vsg_Level = src.Level;
            Vsg_Frequency = src.Frequency;
            Vsg_Output = src.OutPut;
            Vsg_Modulation = src.Modulation;
            Vsg_SelectWaveformToLoad = ((UI.ComboRemoteFileList)src.WaveformList).SelectedName();
            Vsg_SelectWaveform = ((UI.ComboParent)src.FileSelector).SelectedName();
            Vsg_SelectPatternFromWaveform = ((UI.ComboChild)src.PatternSelector).SelectedName();
        }

        /// <summary>
        /// Restores the three combos by matching the stored display text, in the order remote file
        /// list, file selector, then pattern selector.
        /// </summary>
        public void FillVsgSettings(CombiView.MT8870x.Common.UI.SegmentVsg dst)
        {
            dst.Level = Vsg_Level;
            dst.Frequency = Vsg_Frequency;
            dst.OutPut = Vsg_Output;
            dst.Modulation = Vsg_Modulation;
            ((UI.ComboRemoteFileList)dst.WaveformList).SelectItemByDisplayText(Vsg_SelectWaveformToLoad);
            ((UI.ComboParent)dst.FileSelector).SelectItemByDisplayText(Vsg_SelectWaveform);
            ((UI.ComboChild)dst.PatternSelector).SelectItemByDisplayText(Vsg_SelectPatternFromWaveform);
        }

        /// <summary>
        /// Same as the SegmentVsg overload plus the two AWGN values, so a later Fill into a
        /// SegmentVsgAWGN restores them too.
        /// </summary>
        protected void ReadVsgSettings(CombiView.MT8870x.Common.UI.SegmentVsgAWGN src)
        {
            Vsg_Level = src.Level;
            Vsg_Frequency = src.Frequency;
            Vsg_Output = src.OutPut;
            Vsg_Modulation = src.Modulation;
            Vsg_Awgn = src.Awgn;
            Vsg_AwgnLevel = src.AwgnLevel;
            Vsg_SelectWaveformToLoad = ((UI.ComboRemoteFileList)src.WaveformList).SelectedName();
            Vsg_SelectWaveform = ((UI.ComboParent)src.FileSelector).SelectedName();
            Vsg_SelectPatternFromWaveform = ((UI.ComboChild)src.PatternSelector).SelectedName();
        }

        /// <summary>
        /// Mirror of the SegmentVsgAWGN read; scalar properties are assigned before the combo
        /// selections are restored.
        /// </summary>
        public void FillVsgSettings(CombiView.MT8870x.Common.UI.SegmentVsgAWGN dst)
        {
            dst.Level = Vsg_Level;
            dst.Frequency = Vsg_Frequency;
            dst.OutPut = Vsg_Output;
            dst.Modulation = Vsg_Modulation;
            dst.Awgn = Vsg_Awgn;
            dst.AwgnLevel = Vsg_AwgnLevel;
            ((UI.ComboRemoteFileList)dst.WaveformList).SelectItemByDisplayText(Vsg_SelectWaveformToLoad);
            ((UI.ComboParent)dst.FileSelector).SelectItemByDisplayText(Vsg_SelectWaveform);
            ((UI.ComboChild)dst.PatternSelector).SelectItemByDisplayText(Vsg_SelectPatternFromWaveform);
        }
    } // class CellularSettings
} // namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
