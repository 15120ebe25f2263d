/*
 * XML-serializable settings for the LRWPAN VSG segment. Public fields hold the level, frequency,
 * on/off switches and the three combo selections as names. ReadVsgSettings copies them from a
 * SegmentVsgBs, and FillVsgSettings writes them back. The combo properties are cast to
 * ComboRemoteFileList, ComboParent and ComboChild, so a segment supplying other types makes these
 * casts throw.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.Config
{
    public class LRWPANSettings : CvXmlSerializer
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

        protected void ReadVsgSettings(SegmentVsgBs src)
        {
            Vsg_Level = src.Level;
            Vsg_Frequency = src.Frequency;
            Vsg_Output = src.OutPut;
            Vsg_Modulation = src.Modulation;
            Vsg_SelectWaveformToLoad = ((ComboRemoteFileList)src.WaveformList).SelectedName();
            Vsg_SelectWaveform = ((ComboParent)src.FileSelector).SelectedName();
            Vsg_SelectPatternFromWaveform = ((ComboChild)src.PatternSelector).SelectedName();
        }

        /// <summary>
        /// Combo selections are restored by display text from the names that ReadVsgSettings
        /// stored. They are applied in the order file list, memory waveform, then pattern.
        /// </summary>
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
