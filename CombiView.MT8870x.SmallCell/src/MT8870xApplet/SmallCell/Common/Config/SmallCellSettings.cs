/*
 * Stores the VSG part of a small-cell setup as public fields, and copies those values from and to
 * a SegmentVsgBs panel. The inherited SaveFile serializes the runtime type, so these fields are
 * written to and restored from the XML file. ReadVsgSettings captures the panel's level,
 * frequency, output, modulation and the names selected in its three file combos. FillVsgSettings
 * pushes the same values back and selects the combo items by display text.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI;
using SegmentVsgBs = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI.SegmentVsgBs;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.Config
{
    /// <summary>
    /// Small Cell Settings
    /// </summary>
    public class SmallCellSettings : CvXmlSerializer
    {
        #region vsg setup

        public double Vsg_Level;

        public double Vsg_Frequency;

        public OnOffSelector Vsg_Output;

        public OnOffSelector Vsg_Modulation;

        /// <summary>
        /// Vsg_Awgn and Vsg_AwgnLevel are saved and loaded with the file, but neither
        /// ReadVsgSettings nor FillVsgSettings reads or sets them.
        /// </summary>
        public OnOffSelector Vsg_Awgn;

        public int Vsg_AwgnLevel;

        public string Vsg_SelectWaveformToLoad;

        public string Vsg_SelectWaveform;

        public string Vsg_SelectPatternFromWaveform; 
        
        #endregion

        /// <summary>
        /// read vsg setttings
        /// </summary>
        /// <param name="src">source</param>
        protected void ReadVsgSettings(SegmentVsgBs src)
        {
            Vsg_Level = src.Level;
            Vsg_Frequency = src.Frequency;
            Vsg_Output = src.OutPut;
            Vsg_Modulation = src.Modulation;
            // Each combo is cast directly to its concrete type, so a panel built with a different
            // control type throws InvalidCastException here and in FillVsgSettings.
            Vsg_SelectWaveformToLoad = ((ComboRemoteFileList)src.WaveformList).SelectedName();
            Vsg_SelectWaveform = ((ComboParent)src.FileSelector).SelectedName();
            Vsg_SelectPatternFromWaveform = ((ComboChild)src.PatternSelector).SelectedName();
        }

        /// <summary>
        /// fill vsg setttings
        /// </summary>
        /// <param name="dst">destation</param>
        public void FillVsgSettings(SegmentVsgBs dst)
        {
            dst.Level = Vsg_Level;
            dst.Frequency = Vsg_Frequency;
            dst.OutPut = Vsg_Output;
            dst.Modulation = Vsg_Modulation;
            ((ComboRemoteFileList)dst.WaveformList).SelectItemByDisplayText(Vsg_SelectWaveformToLoad);
            ((ComboParent)dst.FileSelector).SelectItemByDisplayText(Vsg_SelectWaveform);
            ((ComboChild)dst.PatternSelector).SelectItemByDisplayText(Vsg_SelectPatternFromWaveform);
        }
    }
}
