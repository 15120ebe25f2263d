/*
 * Drives capture segments on a simulated instrument the way the applet does. Each test appends a
 * segment on the driver, builds the matching CaptureSegment through the factory, reads its
 * settings back and keeps it in a local list. A segment's number is its position in that list plus
 * one. xUnit creates a new instance for each test, so each test gets its own instrument, factory
 * and empty list. The capture test then initiates, fetches the extended capture info and maps each
 * reported index back to the list to read per-standard results.
 */
using System.Collections.Generic;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.Simulation
{
    /// <summary>
    /// 020 segments on the simulator, added and read as the applet's CaptureConfig and ResultControl do it.
    /// </summary>
    public partial class SimulatedCaptureTests
    {
        /// <summary>
        /// The applet's segment list: a segment not yet in it has the number -1.
        /// </summary>
        private class SegmentList : ISegmentContainer
        {
            /// <summary>
            /// List order is segment order: position 0 is segment 1.
            /// </summary>
            public readonly List<CaptureSegment> Segments = new List<CaptureSegment>();

            public int GetIndex(CaptureSegment captureSegment)
            {
                int index = Segments.IndexOf(captureSegment);
                // A segment at position 0 gives 1, matching the instrument's 1-based numbering; a
                // missing segment gives -1 rather than 0.
                return index < 0 ? -1 : index + 1;
            }

            public int GetCount() { return Segments.Count; }
        }

        /// <summary>
        /// The factory receives this list with every segment it creates, so a segment can ask
        /// through ISegmentContainer for its own number and the count.
        /// </summary>
        private readonly SegmentList list = new SegmentList();
        private readonly Mt8870xSrw instrument;
        private readonly CaptureSegmentFactory factory;

        public SimulatedCaptureTests()
        {
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234580,1.0.0");
            // The same simulated identity goes to both FakeMT8870x and Create.
            instrument = Mt8870xSrw.Create(new FakeMT8870x(identity), identity);
            factory = CaptureSegmentFactory.Create(instrument);
        }

        /// <summary>
        /// As CaptureConfig.CreateNewSegment: append, read the new active segment, then add it to the list.
        /// </summary>
        private CaptureSegment Add(WirelessStandard standard)
        {
            // Append makes the new segment the active one, so Standard on the next line reads the
            // standard just appended.
            instrument.Config.SRWireless.Segment.Append(standard);
            CaptureSegment segment = factory.CreateSegment(instrument.Config.SRWireless.Standard, list);
            segment.ApplyDefaultSettings();
            // ReadSettings runs after the defaults are applied, so the values the tests check are
            // the ones read back from the simulator.
            segment.ReadSettings();
            // The segment joins the list only after it is read, so GetIndex returns -1 during
            // setup.
            list.Segments.Add(segment);
            return segment;
        }

        [Fact]
        public void AnAddedSegmentIsSelectedAndReadBack()
        {
            Add(WirelessStandard.WLan_G);
            CaptureSegment bluetooth = Add(WirelessStandard.Bluetooth);

            // After two appends the second segment is the active one.
            Assert.Equal(2, instrument.Config.SRWireless.Segment.Active);
            Assert.Equal(2, bluetooth.SegmentNumber);
            // The simulator's presets for its second segment.
            Assert.Equal(2417, bluetooth.FrequencyMHz);
            Assert.Equal(-11, bluetooth.PowerdBm);
            Assert.Equal(TestPort.PortOne, bluetooth.PortNumber);
            Assert.Equal(string.Empty, bluetooth.Error);
        }

        [Fact]
        public void ACaptureGivesTheResultsOfTheConfiguredSegments()
        {
            double[] powers = { -7, 3, 1 };
            foreach (WirelessStandard standard in new[] { WirelessStandard.WLan_G, WirelessStandard.Bluetooth, WirelessStandard.BluetoothLowEnergy })
            {
                CaptureSegment segment = Add(standard);
                // Count - 1 is the index of the segment just added, so the powers are -7 for WLAN,
                // 3 for Bluetooth and 1 for BLE.
                segment.PowerdBm = powers[list.Segments.Count - 1];
                segment.ApplySettings();
            }

            instrument.Initiate.ShortRangeWireless();
            CaptureInfoExtended info = instrument.Fetch.SRWireless.CaptureInfoExtended();

            // ResultControl finds each segment of the capture by its 1-based index.
            Assert.Equal(new[] { 1, 2, 3 }, info.SegmentInfo.Select(segment => segment.Index));
            // Index 1 maps to list position 0, so captured[i] is the i-th configured segment.
            CaptureSegment[] captured = info.SegmentInfo.Select(segment => list.Segments[segment.Index - 1]).ToArray();
            var wlan = (WlanTransmitPowerMeasurement)captured[0].Measurement("WlanTransmitPowerMeasurement");
            var bluetooth = (BtBrEdrTransmitPowerMeasurement)captured[1].Measurement("BtBrEdrTransmitPowerMeasurement");
            var carrierDrift = (BleCarrierDriftMeasurement)captured[2].Measurement("BleCarrierDriftMeasurement");
            wlan.ReadSummaryResults();
            bluetooth.ReadSummaryResults();
            carrierDrift.ReadSummaryResults();

            Assert.Equal(-7, wlan.WlanTransmitPowerResult.Gate1Result.AveragePower);
            Assert.Equal(3, bluetooth.BtTransmitPowerResult.AveragePower);
            // Carrier drift has no power to compare, so its segment index 3 shows that the third
            // segment's result was read.
            Assert.Equal(3, carrierDrift.BleCarrierDriftResult.SegmentIndex);
        }
    }
}
