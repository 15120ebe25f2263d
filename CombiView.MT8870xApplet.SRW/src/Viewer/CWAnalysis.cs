/*
 * Builds the viewer model for a CW segment. The base is named "CW", one measurement group is
 * formed from the segment's power, frequency and spectral profile measurements, and the trigger
 * settings are hidden. The port number is read and written directly through CaptureSegment, and
 * the channel and segment settings are exposed under display names.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(CWSegment))]
    public class CWAnalysis : BaseSegmentAnalysis
    {
        public CWAnalysis(CWSegment cwSegment)
            : base("CW", cwSegment)
        {
            CWMeasurements meas = new CWMeasurements(
                cwSegment.Measurement("CWPowerMeasurement"), cwSegment.Measurement("CWFrequencyMeasurement"),
                cwSegment.Measurement("CWSpectralProfileMeasurement"), "Measurements");
            Add(meas);
            this.CaptureSegmentSettings.TriggerSettingsHidden = true;
        }

        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            set
            {
                CaptureSegment.PortNumber = value;
                // Raised after the write so that bound controls show the new port.
                OnPropertyChanged("PortNumber");
            }
        }


        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelALLSettings ChannelALLSettings_BorderLess_
        {
            get { return ChannelALLSettings; }
        }

        [ReNaming(DisplayedText = "Segment Info")]
        public CaptureSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CaptureSegmentSettings; }
        }
    }
}
