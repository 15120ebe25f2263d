/*
 * Builds the viewer for a Bluetooth auto-identify capture segment. The constructor first runs the
 * AoD stability check-and-add on the segment and then reads the option level. It then adds three
 * measurement groups (output power, frequency/modulation and spectral), each built from
 * measurements looked up by name on the segment. Only the output power group varies with the
 * option level. The properties forward the test port to the capture segment with a change
 * notification, and expose the channel settings, the segment settings and the segment itself under
 * display names.
 */
using System.Linq.Expressions;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;



namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Viewer for a Bluetooth auto-identify capture segment. The AoD Tx power stability measurement
    /// is offered only at option level 20060 or higher.
    /// </summary>
    [Mapping(typeof(BluetoothAutoIdentifySegment))]
    public class BluetoothAutoIdentifyAnalysis : BaseSegmentAnalysis
    {
        /// <summary>
        /// Holds the same segment instance that is passed to the base constructor, kept with its
        /// concrete type so that Settings_BorderLess_ can return it.
        /// </summary>
        private readonly BluetoothAutoIdentifySegment bluetoothAutoIdentifySegment;

        /// <summary>
        /// The base receives the display label and the segment. The groups are then added in this
        /// order: output power, then frequency/modulation, then spectral.
        /// </summary>
        public BluetoothAutoIdentifyAnalysis(BluetoothAutoIdentifySegment bluetoothAutoIdentifySegment)
            : base("Bluetooth Auto-ID", bluetoothAutoIdentifySegment)
        {
            this.bluetoothAutoIdentifySegment = bluetoothAutoIdentifySegment;
            // Runs before the groups are built, so the AoD stability measurement can be looked up
            // by name in the higher-level branch.
            bluetoothAutoIdentifySegment.AoDTxPowerStabilityCheck_And_Add();

            //  55466   update(TBless)
            int TBvar = SRWireless.Common.WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // The threshold 20060 differs from the 20070 used by the 802.11ax viewer, although
            // both read the same option check.
            if (TBvar >= 20060)
            {
                // The fourth argument supplies the AoD Tx power stability measurement, which only
                // this branch provides.
                Add(new BtAutoIdOutputPowerMeasGroup(bluetoothAutoIdentifySegment.Measurement("BtAutoIdTransmitPowerMeasurement"),
                                                     bluetoothAutoIdentifySegment.Measurement("BtAutoIdPowerBurstProfileMeasurement"),
                                                     bluetoothAutoIdentifySegment.Measurement("BtEdrRelativePowerMeasurement"),
                                                     bluetoothAutoIdentifySegment.Measurement("BtAutoIdAoDTxPowerStabilityMeasurement")

                                                    ));
            }
            else
            {
                // Below the threshold the fourth slot is passed as null instead of a measurement.
                Add(new BtAutoIdOutputPowerMeasGroup(bluetoothAutoIdentifySegment.Measurement("BtAutoIdTransmitPowerMeasurement"),
                                                     bluetoothAutoIdentifySegment.Measurement("BtAutoIdPowerBurstProfileMeasurement"),
                                                     bluetoothAutoIdentifySegment.Measurement("BtEdrRelativePowerMeasurement"),
                                                     null
                                                    ));
            }

            // Unlike the output power group, this group is added the same way at every option
            // level. It receives ten measurements covering basic-rate modulation, drift,
            // deviation, eye diagram and the EDR modulation views.
            Add(new BtAutoIdFreqModulationMeasGroup(bluetoothAutoIdentifySegment.Measurement("BtAutoIdModulationMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtIcftMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtAutoIdCarrierDriftMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtAutoIdFrequencyDeviationProfileMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtEyeDiagramMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtEdrModulationMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtEdrDifferentialPhaseEncodingMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtEdrConstellationMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtEdrDevmPerSymbolMeasurement"),
                                                      bluetoothAutoIdentifySegment.Measurement("BtEdrVectorDiagramMeasurement")
                ));

            // Added unconditionally. It takes six spectral measurements, including the BLE in-band
            // emissions measurement alongside the BR/EDR spectral ones.
            Add(new BtAutoIdSpectralMeasGroup(bluetoothAutoIdentifySegment.Measurement("BtAdjacentChannelPowerMeasurement"),
                                                    bluetoothAutoIdentifySegment.Measurement("BtInBandSpuriousMeasurement"),
                                                    bluetoothAutoIdentifySegment.Measurement("BleInBandEmissionsMeasurement"),
                                                    bluetoothAutoIdentifySegment.Measurement("BtBr20dBBandwidthMeasurement"),
                                                    bluetoothAutoIdentifySegment.Measurement("BtFrequencyRangeMeasurement"),
                                                    bluetoothAutoIdentifySegment.Measurement("BtSpectralProfileMeasurement")
                ));

        }

        /// <summary>
        /// The editor for this value comes from PortNumberEntryControl, which chooses the selector
        /// by instrument model and binds it two-way.
        /// </summary>
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            // Same forwarding as the 802.11ax viewer: the port lives on the capture segment, and
            // setting it raises PortNumber.
            get => CaptureSegment.PortNumber;
            // There is no local backing field, so reads and writes always reflect the capture
            // segment's current port.
            set
            {
                // The value is stored before the notification is raised, so handlers that read
                // PortNumber during the event see the new port.
                CaptureSegment.PortNumber = value;
                // The name passed here must match the property name, or bound editors will not
                // refresh.
                OnPropertyChanged("PortNumber");
            }
        }


        /// <summary>
        /// A read-only pass-through to the inherited ChannelBTSettings, shown under the label
        /// "Channel Info".
        /// </summary>
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelBTSettings ChannelBTSettings_BorderLess_ => ChannelBTSettings;

        /// <summary>
        /// A read-only pass-through to the inherited CapturePacketSegmentSettings, shown under the
        /// label "Segment Info".
        /// </summary>
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_ => CapturePacketSegmentSettings;


        /// <summary>
        /// Returns the typed segment given to the constructor, with no rename attribute.
        /// </summary>
        public BluetoothAutoIdentifySegment Settings_BorderLess_ => bluetoothAutoIdentifySegment;

    }
}
