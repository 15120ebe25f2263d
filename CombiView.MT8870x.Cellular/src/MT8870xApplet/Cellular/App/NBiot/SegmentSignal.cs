/*
 * Holds the NB-IoT signal settings as two selector controls, channel coding and NPUSCH format,
 * each with a state flag for the base coloring call. Once the handlers are added, a change of the
 * NPUSCH format selection is forwarded by name to the owning panel. LoadInstrumentInfo selects the
 * entries that match the values the instrument reports.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentSignal : BaseSegment
    {
        PanelNBiot _P;

        public SegmentSignal(PanelNBiot p)
            : base("Signal")
        {
            _P = p;
        }

        public void AddPropertyChangedHandler()
        {
            // Listens both to this segment and to the NpuschFormat combo box. NpuschFormat must
            // already hold an Ar2ComboBox, because the cast and subscription fail on null or on
            // any other control type.
            this.PropertyChanged += new PropertyChangedEventHandler(PanelVisaNbIot_PropertyChanged);
            ((Ar2ComboBox)NpuschFormat).PropertyChanged += new PropertyChangedEventHandler(PanelVisaNbIot_PropertyChanged);
        }

        private void PanelVisaNbIot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!AppletViewer.IsApplet)
                return;

            // Only the "NPUSCH Format" notification is acted on, from either source. The name of
            // the selected item is passed to the panel.
            if (e.PropertyName == "NPUSCH Format")
                _P.SetNpuschFormat(ExSpecificAnalysisControl.SelectedName(NpuschFormat));
        }

        public bool ChannelCodingState = true;
        public bool NpuschFormatState = true;

        public SpecificAnalysisControl ChannelCoding { get; set; }

        public SpecificAnalysisControl NpuschFormat { get; set; }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.ChannelCoding, this.ChannelCodingState);
            this.SetPropertyStateColor(() => this.NpuschFormat, this.NpuschFormatState);
        }

        public override void InitPropertyState()
        {
            this.ChannelCodingState = true;
            this.NpuschFormatState = true;
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectItemByValue(this.ChannelCoding, VisaNBiot.GetChannelCoding());
            ExSpecificAnalysisControl.SelectItemByValue(this.NpuschFormat, VisaNBiot.GetNpuschFormat());
        }
    }
}
