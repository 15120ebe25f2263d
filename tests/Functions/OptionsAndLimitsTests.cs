/*
 * Tests which option flags Mt8870xOptions raises from a mainframe's licence list, and how SRW
 * measurement limits are range-checked, filled in when saved settings hold fewer limits than the
 * measurement has, and written as commands. Segments come either from the factory or from XML
 * deserialization, and are initialised over a recording session whose Sent list is then inspected.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CombiView.Tests.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.Functions
{
    /// <summary>
    /// The licence decoding of Mt8870xOptions and the range rule of a measurement limit.
    /// </summary>
    public class OptionsAndLimitsTests
    {
        [Fact]
        public void OptionsFollowTheLicencesOfTheMainframe()
        {
            // No hardware modules, FPGAs or hardware options; three licences, one software option, no SG licences.
            MainframeInfo mainframe = (MainframeInfo)TypeDescriptor.GetConverter(typeof(MainframeInfo)).ConvertFromInvariantString(
                "MT8870A,6200000001,0,0,0,0,0,3," +
                "MX887030A/1/\"WLAN a/g/b/n\"/1.0,MX887034A/1/\"WLAN be\"/1.0,MX887040A/1/\"Bluetooth\"/1.0," +
                "1,MX887040A-TL002/\"LE 2M\"/1.0,0");

            // With a default SystemInfo, the 802.11be flag below comes out false even though its
            // licence is listed.
            Mt8870xOptions options = new Mt8870xOptions(mainframe, new SystemInfo());

            Assert.True(options.Wlan80211agbnTxMeasurementsOptionOn);
            Assert.True(options.BluetoothTxMeasurementsOptionOn);
            Assert.True(options.BluetoothLowEnergy2LEOn);
            Assert.False(options.Wlan80211acTxMeasurementsOptionOn);
            // The 802.11be licence counts only for a connected MU887002A.
            Assert.False(options.Wlan80211beTxMeasurementsOptionOn);
            Assert.False(options.AveragePowerAndFrequencyTxMeasurementsOptionOn);
        }

        [Fact]
        public void ALimitOutsideItsRangeIsAnErrorAndIsNotSent()
        {
            RecordingSession session = new RecordingSession();
            CWSegment segment = (CWSegment)CaptureSegmentFactory.Create(Mt8870xSrw.Create(session, null)).CreateSegment(WirelessStandard.CW, null);
            MeasurementLimit upperLimit = segment.PowerMeasurement.UpperLimit;

            // 150 is outside the limit's range, so ApplySettings sets Error and sends no POW:ULIM
            // command.
            upperLimit.Value = 150;
            segment.PowerMeasurement.ApplySettings(false);

            Assert.False(string.IsNullOrEmpty(upperLimit.Error));
            Assert.DoesNotContain(session.Sent, command => command.Contains("POW:ULIM"));

            // Back in range, the error clears and exactly one ULIM command goes out, carrying the
            // value as written.
            upperLimit.Value = 20;
            segment.PowerMeasurement.ApplySettings(false);

            Assert.True(string.IsNullOrEmpty(upperLimit.Error));
            Assert.Equal(new[] { "CONF:SRW:CW:POW:ULIM 20" }, session.Sent.Where(command => command.Contains("POW:ULIM")));
        }

        [Fact]
        public void SettingsWithOnlyTheThreeBleLimitsGetTheCteLimitsToo()
        {
            RecordingSession session = new RecordingSession();
            // The XML holds a BLE transmit power measurement with only three limits.
            CaptureSegment segment = (CaptureSegment)new XmlSerializer(typeof(CaptureSegment)).Deserialize(new StringReader(
                "<CaptureSegment xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=\"BleSegment\"><Measurements>" +
                "<SegmentMeasurement xsi:type=\"BleTransmitPowerMeasurement\"><MeasurementLimits>" +
                "<MeasurementLimit /><MeasurementLimit /><MeasurementLimit /></MeasurementLimits></SegmentMeasurement></Measurements></CaptureSegment>"));
            int option = WlanSTATSRWVERS.TB_160MHz_option;
            // The static field is set for the call and restored in finally so that other tests see
            // its original value.
            WlanSTATSRWVERS.TB_160MHz_option = 20060;
            try
            {
                segment.Initialize(Mt8870xSrw.Create(session, null), new Mt8870xOptions(true), null);
                // Passing true forces the write, and the ULIM 20 command proves that Initialize
                // added the missing limit with the value 20.
                segment.Measurements[0].ApplySettings(true);
            }
            finally
            {
                WlanSTATSRWVERS.TB_160MHz_option = option;
            }

            Assert.Contains("CONF:SRW:BLE:BLEC:APOW:ULIM 20", session.Sent);
        }

        [Fact]
        public void BleModulationLimitsSavedWithOnlyTwoMbpsGetTheLongRangeLimitsToo()
        {
            CaptureSegment segment = (CaptureSegment)new XmlSerializer(typeof(CaptureSegment)).Deserialize(new StringReader(
                "<CaptureSegment xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=\"BleSegment\"><Measurements>" +
                "<SegmentMeasurement xsi:type=\"BleModulationMeasurement\"><MeasurementLimits>" + string.Concat(Enumerable.Repeat("<MeasurementLimit />", 8)) +
                "</MeasurementLimits></SegmentMeasurement></Measurements></CaptureSegment>"));

            // Eight limits come from the XML; Initialize extends the list to 11.
            segment.Initialize(Mt8870xSrw.Create(new RecordingSession(), null), new Mt8870xOptions(true), null);

            BleModulationMeasurement modulation = (BleModulationMeasurement)segment.Measurement("BleModulationMeasurement");
            Assert.Equal(11, modulation.MeasurementLimits.Count);
            // Index 8 being the long range limit shows the added limits are appended after the
            // saved ones.
            Assert.Same(modulation.MeasurementLimits[8], modulation.BLRDeltaF1AverageUpperLimit);
        }

        [Fact]
        public void TheDefaultTwoMbpsAndLongRangeDeviationRangesAreSentUpperAboveLower()
        {
            RecordingSession session = new RecordingSession();
            CaptureSegmentFactory.Create(Mt8870xSrw.Create(session, null)).CreateSegment(WirelessStandard.BluetoothLowEnergy, null)
                .Measurement("BleModulationMeasurement").ApplySettings(true);

            // Both defaults come from a freshly created segment, not from XML.
            Assert.Contains("CONF:SRW:BLE:B2LE:F1AV:ULIM 550000", session.Sent);
            Assert.Contains("CONF:SRW:BLE:BLR:F1AV:ULIM 275000", session.Sent);
        }

        [Fact]
        public void ACarrierDriftMeasurementLoadedWithoutLimitsGetsTheDefaultLimits()
        {
            CaptureSegment segment = (CaptureSegment)new XmlSerializer(typeof(CaptureSegment)).Deserialize(new StringReader(
                "<CaptureSegment xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=\"BtBrEdrSegment\"><Measurements>" +
                "<SegmentMeasurement xsi:type=\"BtCarrierDriftMeasurement\" /></Measurements></CaptureSegment>"));

            segment.Initialize(Mt8870xSrw.Create(new RecordingSession(), null), new Mt8870xOptions(true), null);

            // With no limits element at all, Initialize supplies the drift rate limit with its
            // default of 20.
            Assert.Equal(20, ((BtCarrierDriftMeasurement)segment.Measurements[0]).CarrierFrequencyDriftRateLimit.Value);
        }

        [Fact]
        public void AForcedApplyWritesTheFrequencyRangeLimits()
        {
            RecordingSession session = new RecordingSession();
            // Only the range query and *OPC? get real answers; every other query answers 0.
            session.Reply = command => command == "CONF:SRW:BT:FRAN:LIM?" ? "2400000000,2483500000" : command == "*OPC?" ? "1" : "0";
            SegmentMeasurement frequencyRange = CaptureSegmentFactory.Create(Mt8870xSrw.Create(session, null))
                .CreateSegment(WirelessStandard.Bluetooth, null).Measurement("BtFrequencyRangeMeasurement");
            // ReadSettings loads the range from the instrument, then the log is cleared so that
            // only the apply's commands remain.
            frequencyRange.ReadSettings();
            session.Sent.Clear();

            // Passing true makes the unchanged limits be written back anyway.
            frequencyRange.ApplySettings(true);

            Assert.Contains("CONF:SRW:BT:FRAN:LIM 2400000000,2483500000", session.Sent);
        }
    }
}
