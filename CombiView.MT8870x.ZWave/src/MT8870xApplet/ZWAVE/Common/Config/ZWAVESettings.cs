/*
 * Base for ZWaveSettings, adding signal generator fields to the XML serializer base.
 * ReadVsgSettings copies a SegmentVsgBs into these fields during a save. FillVsgSettings writes
 * them back, selecting the waveform, file and pattern items by display text.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.Config
{
    public class ZWAVESettings : Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config.CvXmlSerializer
    {
        public double Vsg_Level;
        public double Vsg_Frequency;
        public OnOffSelector Vsg_Output;
        public OnOffSelector Vsg_Modulation;
        public OnOffSelector Vsg_Awgn;
        public int Vsg_AwgnLevel;
        public string Vsg_SelectWaveformToLoad;
        public string Vsg_SelectWaveform;
        public string Vsg_SelectPatternFromWaveform;

        /// <summary>
        /// Protected, so only derived settings classes copy a segment in. The three selectors are
        /// stored by displayed name, not by index.
        /// </summary>
        protected void ReadVsgSettings(SegmentVsgBs src)
        {
            Vsg_Level = src.Level;
            Vsg_Frequency = src.Frequency;
            Vsg_Output = src.OutPut;
            Vsg_Modulation = src.Modulation;
            Vsg_SelectWaveformToLoad = src.WaveformList.SelectedName();
            Vsg_SelectWaveform = src.FileSelector.SelectedName();
            Vsg_SelectPatternFromWaveform = src.PatternSelector.SelectedName();
        }

        /// <summary>
        /// Numeric and on/off values are assigned first, then the three selectors are re-selected
        /// by their saved names.
        /// </summary>
        public void FillVsgSettings(SegmentVsgBs dst)
        {
            dst.Level = Vsg_Level;
            dst.Frequency = Vsg_Frequency;
            dst.OutPut = Vsg_Output;
            dst.Modulation = Vsg_Modulation;
            dst.WaveformList.SelectItemByDisplayText(Vsg_SelectWaveformToLoad);
            dst.FileSelector.SelectItemByDisplayText(Vsg_SelectWaveform);
            dst.PatternSelector.SelectItemByDisplayText(Vsg_SelectPatternFromWaveform);
        }
    }
}
