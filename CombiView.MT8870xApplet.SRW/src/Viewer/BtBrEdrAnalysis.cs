/*
 * Builds the Bluetooth BR/EDR analysis for one capture segment. The constructor wraps the segment
 * in a settings object and adds three measurement groups, for output power, frequency and
 * modulation, and spectral results. Each group is fed measurements that are looked up by name on
 * the segment. Properties expose the segment's port number, channel info, segment info and BR/EDR
 * settings to the UI. Dispose releases the settings object only once.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(BtBrEdrSegment))]
    public class BtBrEdrAnalysis : BaseSegmentAnalysis
    {
        private BtBrEdrSegmentSettings btBrEdrSegmentSettings;

        /// <summary>
        /// Set after the first Dispose, so later calls do not dispose the settings object again.
        /// </summary>
        private bool disposed;

        public BtBrEdrAnalysis(BtBrEdrSegment btBrEdrSegment)
            : base("Bluetooth BR/EDR", btBrEdrSegment)
        {
            // Created here and owned by this instance; it is released in Dispose.
            btBrEdrSegmentSettings = new BtBrEdrSegmentSettings(btBrEdrSegment);

            // Each group receives whatever Measurement returns for each name string, in the order
            // listed, so the names must match the measurements held by the segment.
            Add(new BtBrEdrOutputPowerMeasGroup(
                btBrEdrSegment.Measurement("BtBrEdrTransmitPowerMeasurement"),
                btBrEdrSegment.Measurement("BtPowerBurstProfileMeasurement"),
                btBrEdrSegment.Measurement("BtEdrRelativePowerMeasurement")));

            Add(new BtBrEdrFreqModulationMeasGroup(
                btBrEdrSegment.Measurement("BtBrModulationMeasurement"),
                btBrEdrSegment.Measurement("BtIcftMeasurement"),
                btBrEdrSegment.Measurement("BtCarrierDriftMeasurement"),
                btBrEdrSegment.Measurement("BtFrequencyDeviationProfileMeasurement"),
                btBrEdrSegment.Measurement("BtEyeDiagramMeasurement"),
                btBrEdrSegment.Measurement("BtEdrModulationMeasurement"),
                btBrEdrSegment.Measurement("BtEdrDifferentialPhaseEncodingMeasurement"),
                btBrEdrSegment.Measurement("BtEdrConstellationMeasurement"),
                btBrEdrSegment.Measurement("BtEdrDevmPerSymbolMeasurement"),
                btBrEdrSegment.Measurement("BtEdrVectorDiagramMeasurement")));

            Add(new BtBrEdrSpectralMeasGroup(
                btBrEdrSegment.Measurement("BtAdjacentChannelPowerMeasurement"),
                btBrEdrSegment.Measurement("BtInBandSpuriousMeasurement"),
                btBrEdrSegment.Measurement("BtBr20dBBandwidthMeasurement"),
                btBrEdrSegment.Measurement("BtFrequencyRangeMeasurement"),
                btBrEdrSegment.Measurement("BtSpectralProfileMeasurement")));
        }

        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public Mt8870x.Driver.Types.TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            set
            {
                CaptureSegment.PortNumber = value;
                // The value is stored on CaptureSegment, not here, so the getter reads it back
                // from the segment after the change notification.
                OnPropertyChanged("PortNumber");
            }
        }

        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelBTSettings ChannelBTSettings_BorderLess_
        {
            get
            {
                return ChannelBTSettings;
            }
        }

        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get
            {
                return CapturePacketSegmentSettings;
            }
        }

        public BtBrEdrSegmentSettings Settings_BorderLess_
        {
            get
            {
                return btBrEdrSegmentSettings;
            }
        }

        /// <summary>
        /// Disposes the settings object on the first call, whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                btBrEdrSegmentSettings.Dispose();

                disposed = true;
            }
        }
    }
}
