using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation
{
    /// <summary>
    /// The answers the simulated instrument computes from its state: a simulated device sends the
    /// configured level on the configured frequency, with a clean modulation. Each reply has the
    /// comma separated layout that the SRWireless.Common parsers read. Packet index 0 asks for the
    /// summary over all packets.
    /// </summary>
    public partial class FakeMT8870x
    {
        #region System

        private string GenerateSystemInfoResponse(string query)
        {
            // Software version, model number (the second field, which the driver's SystemInfo reads
            // as the module's model), host name, serial number, then no hardware, FPGA or hardware
            // option entries.
            return Csv(identity.Version, identity.Model, "SIMULATION", identity.Serial, 0, 0, 0);
        }

        private string GenerateSystemInfoMainResponse()
        {
            // Model, serial number, revision and OS, then empty lists of hardware modules, FPGAs,
            // hardware options, software licences, software options and waveform licences: the
            // simulator holds no licence. The mainframe is the module's parent.
            var mainframe = identity.Parent ?? identity;
            return Csv(mainframe.Model, mainframe.Serial, "N/A", "N/A", 0, 0, 0, 0, 0, 0);
        }

        #endregion

        #region CW

        private string GenerateCWPowerSummary(int segmentIndex, int packetIndex)
        {
            double power = PowerOf(SegmentAt(segmentIndex));
            return Csv(segmentIndex, packetIndex, power, power,
                Flag(power <= Limit("CONF:SRW:CW:POW:ULIM?", 0)), Flag(power >= Limit("CONF:SRW:CW:POW:LLIM?", 0)));
        }

        private string GenerateCWFrequencySummary(int segmentIndex, int packetIndex)
        {
            // Extension code 1 adds the measured frequency after the offset.
            return Csv(segmentIndex, packetIndex, 1, 0, FrequencyOf(SegmentAt(segmentIndex)), 1);
        }

        private string GenerateCwAsciiSpectralProfile(int segmentIndex, int packetIndex, int numberOfPoints)
        {
            double power = PowerOf(SegmentAt(segmentIndex));
            return Csv(segmentIndex, packetIndex, numberOfPoints,
                Trace(numberOfPoints, point => point == numberOfPoints / 2 ? power : NoiseFloor));
        }

        #endregion

        #region Wlan

        private string GenerateWlanPowerSummaryResult(int segmentIndex, int packetIndex)
        {
            // The summary carries extension code 0 after the packet index.
            return Csv(segmentIndex, packetIndex, 0, WlanGatePowers(segmentIndex));
        }

        private string GenerateWlanPowerPacketResult(int segmentIndex, int packetIndex)
        {
            return Csv(segmentIndex, packetIndex, WlanGatePowers(segmentIndex));
        }

        /// <summary>
        /// The number of enabled gates, then per gate its number, peak, average, crest factor and
        /// the upper and lower limit results.
        /// </summary>
        private string WlanGatePowers(int segmentIndex)
        {
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            double power = PowerOf(segment);
            List<int> gates = EnabledGates();
            return Csv(gates.Count, gates.Select(gate => Csv(gate, power + CrestFactorOf(segment), power, CrestFactorOf(segment),
                Flag(power <= Limit("CONF:SRW:POW:ULIM?", 0)), Flag(power >= Limit("CONF:SRW:POW:LLIM?", 0)))));
        }

        private string GenerateWlanStreamPowerResult(int segmentIndex, int packetIndex)
        {
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            double power = PowerOf(segment);
            int streams = StreamsOf(segment);
            return Csv(segmentIndex, packetIndex, 0, streams,
                Enumerable.Range(1, streams).Select(stream => Csv(power, power + CrestFactorOf(segment), CrestFactorOf(segment))));
        }

        private string GenerateWlanCrossPowerResult(int segmentIndex, int packetIndex)
        {
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            double power = PowerOf(segment);
            int streams = StreamsOf(segment);

            // Stream 1 dominates; the summary adds the highest and lowest average power and their
            // packets to each stream.
            return Csv(segmentIndex, packetIndex, 0, 1, streams, Enumerable.Range(1, streams).Select(stream =>
                packetIndex == 0 ? Csv(power, power, power, 1, 1) : Csv(power)));
        }

        private string GenerateWlanPowerProfileNumericSummary(int segmentIndex, int packetIndex)
        {
            // The DSSS ramp-on and ramp-off times in seconds.
            SegmentAt(segmentIndex);
            double rampTime = 1e-6;
            bool rampPassed = rampTime <= Limit("CONF:SRW:POR:ULIM?", 0);
            return Csv(segmentIndex, packetIndex, rampTime, rampTime, Flag(rampPassed), Flag(rampPassed));
        }

        private string GenerateWlanOfdmEvmSummary(int segmentIndex, int packetIndex, int extensionCode)
        {
            // No extension fields are sent, so the reply carries no extension code.
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            string result = Csv(segmentIndex, packetIndex, SubCarriersOf(segment), NumberOfSymbols, -40, 0, 0, 0,
                EvmValues(OfdmEvmdB), 1, 1, 1, 1, 1);
            return packetIndex == 0 ? Csv(result, 1, 1) : result;
        }

        private string GenerateWlanOfdmCombinedEvmSummary(int segmentIndex, int packetIndex)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, 0, EvmValues(OfdmEvmdB), 1);
        }

        private string GenerateWlanOfdmAdvancedEvmSummary(int segmentIndex, int packetIndex)
        {
            // Symbols, data and pilot sub-carriers, all sub-carriers, then the spectral flatness per
            // sub-carrier and the EVM per data sub-carrier, pilot and symbol.
            int subCarriers = SubCarriersOf(SegmentAt(segmentIndex));
            int pilots = PilotsOf(subCarriers);
            return Csv(segmentIndex, packetIndex, NumberOfSymbols, subCarriers - pilots, pilots, subCarriers,
                Trace(subCarriers, carrier => 0.0), Trace(subCarriers - pilots, carrier => OfdmEvmdB),
                Trace(pilots, carrier => OfdmEvmdB), Trace(NumberOfSymbols, symbol => OfdmEvmdB));
        }

        private string GenerateWlanOfdmFrequencyErrorVsTimeResult(int segmentIndex, int packetIndex)
        {
            // 20 samples a microsecond over the 8 us short and the 8 us long training sequences,
            // with no frequency error.
            SegmentAt(segmentIndex);
            int samplesPerMicroSecond = 20;
            int sequenceSamples = 8 * samplesPerMicroSecond;
            return Csv(segmentIndex, packetIndex, 0, 16, samplesPerMicroSecond, 0, 2 * sequenceSamples,
                0, sequenceSamples, Trace(sequenceSamples, sample => 0.0),
                sequenceSamples, sequenceSamples, Trace(sequenceSamples, sample => 0.0));
        }

        private string GenerateWlanOfdmPhaseErrorVsSymbolResult(int segmentIndex, int packetIndex)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, 0, NumberOfSymbols, Trace(NumberOfSymbols, symbol => 0.0));
        }

        private string GenerateWlanDsssEvmSummary(int segmentIndex, int packetIndex)
        {
            // EVM, then centre frequency tolerance, phase and magnitude error, IQ offset, chip clock
            // error and the EVM, frequency and chip clock results.
            SegmentAt(segmentIndex);
            bool evmPassed = Percent(DsssEvmdB) <= Limit("CONF:SRW:WLB:EVM:ULIM:PCT?", 0);
            string result = Csv(segmentIndex, packetIndex, EvmValues(DsssEvmdB), 0, 0, 0, 0, -40, 0, 0, Flag(evmPassed), 1, 1);
            return packetIndex == 0 ? Csv(result, 1, 1) : result;
        }

        private string GenerateWlanSpectralNumericSummary(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Extension code 0: per gate its number, carrier suppression, power spectral density,
            // occupied bandwidth, then the mask, suppression, density and bandwidth results.
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            double density = DensityOf(segment);
            double occupiedBandwidth = 0.9e6 * BandwidthOf(segment);
            List<int> gates = EnabledGates();
            return Csv(segmentIndex, packetIndex, 0, gates.Count, gates.Select(gate => Csv(gate, -40, density, occupiedBandwidth, 1, 1,
                Flag(density <= Limit("CONF:SRW:WLAN:PSD:ULIM?", 0)), Flag(occupiedBandwidth <= Limit("CONF:SRW:WLAN:OBW:ULIM?", 0)))));
        }

        private string GenerateWlanAsciiSpectralProfile(int segmentIndex, int packetIndex, int numberOfPoints, int maximumNumberOfGates)
        {
            // The span is twice the channel: the channel is flat at the density and 40 dB lower
            // outside.
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            double density = DensityOf(segment);
            List<int> gates = EnabledGates().Take(maximumNumberOfGates).ToList();
            return Csv(segmentIndex, packetIndex, gates.Count, gates.Select(gate => Csv(gate, 1e6 * BandwidthOf(segment), numberOfPoints,
                Trace(numberOfPoints, point => Math.Abs(point - numberOfPoints / 2) <= numberOfPoints / 4 ? density : density - 40))));
        }

        private string GenerateWlanAsciiPowerProfile(int segmentIndex, int packetIndex, int numberOfPoints)
        {
            // The packet fills the middle four fifths of the capture.
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            double power = PowerOf(segment);
            return Csv(segmentIndex, packetIndex, 0, ToDouble(segment.CaptureTime), numberOfPoints,
                Trace(numberOfPoints, point => point >= numberOfPoints / 10 && point < numberOfPoints * 9 / 10 ? power : NoiseFloor));
        }

        private string GenerateWlanAsciiCcdfProfile(int segmentIndex, int packetIndex, int numberOfPoints, int maximumNumberOfGates)
        {
            // Per 0.1 dB above the average, the percentage of time the power exceeds it, which falls
            // to 0.01 % at the crest factor.
            double crestFactor = CrestFactorOf(SegmentAt(segmentIndex));
            List<int> gates = EnabledGates().Take(maximumNumberOfGates).ToList();
            return Csv(segmentIndex, packetIndex, gates.Count, gates.Select(gate => Csv(gate, numberOfPoints,
                Trace(numberOfPoints, point => 100 * Math.Pow(10, -0.4 * point / crestFactor)))));
        }

        private string GenerateWlanOfdmEvmVsRUResult(int segmentIndex, int packetIndex, int extensionCode)
        {
            // One resource unit: its average, highest and lowest EVM.
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, 0, 1, OfdmEvmdB, OfdmEvmdB + 2, OfdmEvmdB - 2);
        }

        private string GenerateWlanOfdmPowerVsRUResult(int segmentIndex, int packetIndex, int extensionCode)
        {
            double power = PowerOf(SegmentAt(segmentIndex));
            return Csv(segmentIndex, packetIndex, 0, 1, power, power, power);
        }

        private string GenerateWlanOfdmMUMCSResult()
        {
            return muMcsIndex;
        }

        private string GenerateWlanOfdmIqImVsRUResult(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Amplitude, then phase imbalance of one resource unit: average, highest, lowest.
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, 0, 1, 0, 0, 0, 0, 0, 0);
        }

        private string GenerateWlanOfdmEvmVsRUVsSymbolResult(int segmentIndex, int packetIndex, int ruIndex, int extensionCode)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, ruIndex, 0, NumberOfSymbols, Trace(NumberOfSymbols, symbol => OfdmEvmdB));
        }

        #endregion

        #region Bluetooth

        private string GenerateBtPowerSummary(int segmentIndex, int packetIndex)
        {
            // The packet result, then the lowest peak power and the packets of the highest and the
            // lowest peak.
            return Csv(GenerateBtPowerPacketResult(segmentIndex, packetIndex), PowerOf(SegmentAt(segmentIndex)) + BtCrestFactor, 1, 1);
        }

        private string GenerateBtPowerPacketResult(int segmentIndex, int packetIndex)
        {
            double power = PowerOf(SegmentAt(segmentIndex));
            double peakPower = power + BtCrestFactor;
            return Csv(segmentIndex, packetIndex, power, peakPower, Flag(power >= Limit("CONF:SRW:BT:APOW:LLIM?", 0)),
                Flag(power <= Limit("CONF:SRW:BT:APOW:ULIM?", 0)), Flag(peakPower <= Limit("CONF:SRW:BT:PPOW:ULIM?", 0)));
        }

        private string GenerateBtModSummary(int segmentIndex, int packetIndex)
        {
            // The extension code, the deviations with the percentage over all packets, five results
            // and the packets of the worst cases.
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, 0, BtDeviations(), 100, BtDeviationResults(), 1, 1, 1, 1, 1);
        }

        private string GenerateBtModPacketResult(int segmentIndex, int packetIndex)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, BtDeviations(), BtDeviationResults());
        }

        /// <summary>
        /// Delta F2 average and maximum, delta F1 average and maximum, their ratio and the percentage
        /// of delta F2 maxima above 115 kHz.
        /// </summary>
        private string BtDeviations()
        {
            return Csv(BtDeltaF2Average, BtDeltaF2Average + 10000, BtDeltaF1Average, BtDeltaF1Average + 5000, BtDeltaF2Average / BtDeltaF1Average, 100);
        }

        private string BtDeviationResults()
        {
            return Csv(Flag(BtDeltaF1Average >= Limit("CONF:SRW:BT:F1AV:LLIM?", 0)), Flag(BtDeltaF1Average <= Limit("CONF:SRW:BT:F1AV:ULIM?", 0)),
                Flag(BtDeltaF2Average / BtDeltaF1Average >= Limit("CONF:SRW:BT:F21R:LLIM?", 0)), Flag(BtDeltaF2Average + 10000 >= Limit("CONF:SRW:BT:F2M:LLIM?", 0)));
        }

        private string GenerateBtCarrierDriftSummary(int segmentIndex, int packetIndex)
        {
            // The packet result, the worst drift and drift rate and their packets.
            return Csv(GenerateBtCarrierDriftPacketResult(segmentIndex, packetIndex), CarrierDrift, CarrierDriftRate, 1, 1);
        }

        private string GenerateBtCarrierDriftPacketResult(int segmentIndex, int packetIndex)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, CarrierDrift, CarrierDriftRate,
                Flag(CarrierDrift <= Limit("CONF:SRW:BT:CDR:LIM?", 0)), Flag(CarrierDriftRate <= Limit("CONF:SRW:BT:DRAT:LIM?", 0)));
        }

        private string GenerateBtIcftSummary(int segmentIndex, int packetIndex)
        {
            // The packet result, then the worst initial carrier frequency tolerance and its packet.
            return Csv(GenerateBtIcftPacketResult(segmentIndex, packetIndex), InitialFrequencyOffset, 1);
        }

        private string GenerateBtIcftPacketResult(int segmentIndex, int packetIndex)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, InitialFrequencyOffset, Flag(InitialFrequencyOffset <= Limit("CONF:SRW:BT:ICFT:LIM?", 0)));
        }

        private string GenerateBtErtSummary(int segmentIndex, int packetIndex)
        {
            // The packet result, then the lowest and the average power difference and the packets
            // of the highest and the lowest.
            return Csv(GenerateBtErtPacketResult(segmentIndex, packetIndex), -1, -1, 1, 1);
        }

        private string GenerateBtErtPacketResult(int segmentIndex, int packetIndex)
        {
            // The DPSK part of the packet is 1 dB below its GFSK part.
            double power = PowerOf(SegmentAt(segmentIndex));
            return Csv(segmentIndex, packetIndex, power, power - 1, -1,
                Flag(-1 >= Limit("CONF:SRW:BT:ERTP:LLIM?", 0) && -1 <= Limit("CONF:SRW:BT:ERTP:ULIM?", 0)));
        }

        private string GenerateBtAcpSummary(int segmentIndex, int packetIndex)
        {
            return Csv(GenerateBtAcpPacket(segmentIndex, packetIndex), Trace(11, channel => 1));
        }

        private string GenerateBtAcpPacket(int segmentIndex, int packetIndex)
        {
            return Csv(segmentIndex, packetIndex, ChannelPowers(PowerOf(SegmentAt(segmentIndex)), 5, "CONF:SRW:BT:ACP:ULIM?"));
        }

        private string GenerateBtIbsSummary(int segmentIndex, int packetIndex)
        {
            return Csv(GenerateBtIbsPacket(segmentIndex, packetIndex), Trace(11, channel => 1));
        }

        private string GenerateBtIbsPacket(int segmentIndex, int packetIndex)
        {
            return Csv(segmentIndex, packetIndex, ChannelPowers(PowerOf(SegmentAt(segmentIndex)), 5, "CONF:SRW:BT:IBSP:ULIM?"));
        }

        private string GenerateBtEcmSummary(int segmentIndex, int packetIndex)
        {
            // The packet result, then the seven worst values and their packets.
            return Csv(GenerateBtEcmPacketResult(segmentIndex, packetIndex), InitialFrequencyOffset, InitialFrequencyOffset, InitialFrequencyOffset / 2,
                BtRmsDevm, BtPeakDevm, BtSymbolsUnderDevmLimit, BtGuardTime, 1, 1, 1, 1, 1, 1, 1);
        }

        private string GenerateBtEcmPacketResult(int segmentIndex, int packetIndex)
        {
            // Initial, block and overall frequency errors, modulation, RMS and peak DEVM, the
            // percentage of symbols under the DEVM limit and the guard time, then their results.
            // 3-DHx packets use 8DPSK, the others pi/4-DQPSK.
            return Csv(segmentIndex, packetIndex, InitialFrequencyOffset, InitialFrequencyOffset, InitialFrequencyOffset / 2,
                SegmentAt(segmentIndex).btPacketType.StartsWith("3", StringComparison.Ordinal) ? "8DPSK" : "PI4",
                BtRmsDevm, BtPeakDevm, BtSymbolsUnderDevmLimit, BtGuardTime,
                Flag(InitialFrequencyOffset <= Limit("CONF:SRW:BT:CFST:LIM?", 0)), Flag(BtRmsDevm <= Limit("CONF:SRW:BT:RDEV:ULIM?", 0)),
                Flag(BtPeakDevm <= Limit("CONF:SRW:BT:PDEV:ULIM?", 0)), 1, Flag(BtGuardTime <= Limit("CONF:SRW:BT:GUAR:LIM?", 0)));
        }

        private string GenerateBtEdpSummaryResult(int segmentIndex, int packetIndex)
        {
            // The packet result, the packet error rate and its result, the number of packets, and
            // the worst number of bit errors with its packet.
            int packets = PacketsOf(SegmentAt(segmentIndex));
            return Csv(GenerateBtEdpPacketResult(segmentIndex, packetIndex), 0, Flag(0 <= Limit("CONF:SRW:BT:EPER:ULIM?", 0)), packets, 0, 1);
        }

        private string GenerateBtEdpPacketResult(int segmentIndex, int packetIndex)
        {
            // No bit of the payload is in error.
            int bits = 8 * Convert.ToInt32(SegmentAt(segmentIndex).btPayloadLength, CultureInfo.InvariantCulture);
            return Csv(segmentIndex, packetIndex, 0, 0, 0, bits);
        }

        private string GenerateBtBr20dBBandwidthSummaryResult(int segmentIndex, int packetIndex)
        {
            return Csv(GenerateBtBr20dBBandwidthPacketResult(segmentIndex, packetIndex), 1);
        }

        private string GenerateBtBr20dBBandwidthPacketResult(int segmentIndex, int packetIndex)
        {
            // The 20 dB bandwidth, its result, the span and the spectrum over it.
            double bandwidth = 2 * BtHalfBandwidth;
            return Csv(segmentIndex, packetIndex, 0, bandwidth, Flag(bandwidth <= Limit("CONF:SRW:BT:BAND:ULIM?", 0)),
                BtSpan, BtSpectrumPoints, BtSpectrum(PowerOf(SegmentAt(segmentIndex))));
        }

        private string GenerateBtFrequencyRangeSummaryResult(int segmentIndex, int packetIndex)
        {
            return Csv(GenerateBtFrequencyRangePacketResult(segmentIndex, packetIndex), 1);
        }

        private string GenerateBtFrequencyRangePacketResult(int segmentIndex, int packetIndex)
        {
            // The centre frequency, peak power, lowest and highest frequency with their results, the
            // span and the spectrum over it.
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            double frequency = FrequencyOf(segment);
            double lowFrequency = frequency - 1.2 * BtHalfBandwidth;
            double highFrequency = frequency + 1.2 * BtHalfBandwidth;
            return Csv(segmentIndex, packetIndex, 0, frequency, PowerOf(segment), lowFrequency, highFrequency,
                Flag(lowFrequency >= Limit("CONF:SRW:BT:FRAN:LIM?", 0)), Flag(highFrequency <= Limit("CONF:SRW:BT:FRAN:LIM?", 1)),
                BtSpan, BtSpectrumPoints, BtSpectrum(PowerOf(segment)));
        }

        /// <summary>
        /// The spectrum of the channel over the span, 20 dB down at the half bandwidth, down to the
        /// noise floor.
        /// </summary>
        private static IEnumerable<double> BtSpectrum(double power)
        {
            return Trace(BtSpectrumPoints, point =>
            {
                double offset = (point - BtSpectrumPoints / 2) * BtSpan / (BtSpectrumPoints - 1);
                return Math.Max(NoiseFloor, power - 20 * Math.Pow(offset / BtHalfBandwidth, 2));
            });
        }

        #endregion

        #region Bluetooth LE

        private string GenerateBlePowerSummary(int segmentIndex, int packetIndex)
        {
            // The packet result, the lowest crest factor and the packets of the highest and the
            // lowest.
            return Csv(GenerateBlePowerPacketResult(segmentIndex, packetIndex), BtCrestFactor, 1, 1);
        }

        private string GenerateBlePowerPacketResult(int segmentIndex, int packetIndex)
        {
            double power = PowerOf(SegmentAt(segmentIndex));
            return Csv(segmentIndex, packetIndex, power, BtCrestFactor, Flag(power >= Limit("CONF:SRW:BLE:APOW:LLIM?", 0)),
                Flag(power <= Limit("CONF:SRW:BLE:APOW:ULIM?", 0)), 1);
        }

        private string GenerateBleModSummary(int segmentIndex, int packetIndex)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, 0, BleDeviations(), 100, BleDeviationResults(), 1, 1, 1, 1, 1);
        }

        private string GenerateBleModPacketResult(int segmentIndex, int packetIndex)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, BleDeviations(), BleDeviationResults());
        }

        private string BleDeviations()
        {
            return Csv(BleDeltaF2Average, BleDeltaF2Average + 10000, BleDeltaF1Average, BleDeltaF1Average + 5000, BleDeltaF2Average / BleDeltaF1Average, 100);
        }

        private string BleDeviationResults()
        {
            return Csv(Flag(BleDeltaF1Average >= ToDouble(bleF1avLlim)), Flag(BleDeltaF1Average <= ToDouble(bleF1avUlim)),
                Flag(BleDeltaF2Average / BleDeltaF1Average >= ToDouble(bleF21RAvLim)), Flag(BleDeltaF2Average + 10000 >= ToDouble(bleF2MaxLlim)));
        }

        private string GenerateBleCarrierDriftSummary(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Always with extension code 1: the packet fields, the worst offset, drift and drift
            // rate with their packets, then the initial offset and drift rate averages and worst
            // cases, the highest positive and negative offsets, two results and four packets.
            return Csv(BleCarrierDrift(segmentIndex, packetIndex, 1), InitialFrequencyOffset, CarrierDrift, CarrierDriftRate, 1, 1, 1,
                InitialFrequencyOffset, CarrierDriftRate, InitialFrequencyOffset, CarrierDriftRate, InitialFrequencyOffset, -InitialFrequencyOffset,
                BleInitialDriftResults(), 1, 1, 1, 1);
        }

        private string GenerateBleCarrierDriftPacketResult(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Extension code 1 adds the initial offset and drift rate, the highest positive and
            // negative and the average offset, and the two initial results.
            string result = BleCarrierDrift(segmentIndex, packetIndex, extensionCode & 1);
            return (extensionCode & 1) == 1
                ? Csv(result, InitialFrequencyOffset, CarrierDriftRate, InitialFrequencyOffset, -InitialFrequencyOffset, InitialFrequencyOffset, BleInitialDriftResults())
                : result;
        }

        /// <summary>
        /// The extension code, the frequency offset, drift and drift rate and their results.
        /// </summary>
        private string BleCarrierDrift(int segmentIndex, int packetIndex, int extensionCode)
        {
            SegmentAt(segmentIndex);
            return Csv(segmentIndex, packetIndex, extensionCode, InitialFrequencyOffset, CarrierDrift, CarrierDriftRate,
                Flag(InitialFrequencyOffset <= Limit("CONF:SRW:BLE:CFOF:LIM?", 0)), Flag(CarrierDrift <= Limit("CONF:SRW:BLE:CDR:LIM?", 0)),
                Flag(CarrierDriftRate <= Limit("CONF:SRW:BLE:DRAT:LIM?", 0)));
        }

        private string BleInitialDriftResults()
        {
            return Csv(Flag(InitialFrequencyOffset <= Limit("CONF:SRW:BLE:CFOF:LIM?", 0)), Flag(CarrierDriftRate <= Limit("CONF:SRW:BLE:IDR:LIM?", 0)));
        }

        private string GenerateBleInBandEmissionsSummaryResult(int segmentIndex, int packetIndex, int extensionCode)
        {
            return Csv(GenerateBleInBandEmissionsPacketResult(segmentIndex, packetIndex, extensionCode),
                Trace((extensionCode & 1) == 1 ? 17 : 11, channel => 1));
        }

        private string GenerateBleInBandEmissionsPacketResult(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Extension code 1 reports channels -8 to +8 instead of -5 to +5.
            return Csv(segmentIndex, packetIndex, extensionCode & 1,
                ChannelPowers(PowerOf(SegmentAt(segmentIndex)), (extensionCode & 1) == 1 ? 8 : 5, "CONF:SRW:BLE:IBEM:ULIM?"));
        }

        private string GenerateBleTPSTInfo(int segmentIndex, int packetIndex, int extensionCode)
        {
            // The average and the highest deviation of the reference and of the switched power, the
            // two power ratios and their results.
            double power = PowerOf(SegmentAt(segmentIndex));
            double ratio = 0.02;
            return Csv(segmentIndex, packetIndex, 0, power, 0.1, power, 0.1, ratio, ratio,
                Flag(ratio <= Limit("CONF:SRW:BLE:BLEC:TPSR:LIM?", 0)), Flag(ratio <= Limit("CONF:SRW:BLE:BLEC:TPSN:LIM?", 0)));
        }

        #endregion

        #region Segments and capture

        private string GenerateAutoIdSegmentInfo(int segmentIndex, int packetIndex, int extensionCode)
        {
            // The segment, packet, extension code 0 and status 0 (identified), then the standard found
            // in the signal and its fields. Each auto-ID segment finds the standard it looks for.
            FakeSegmentSettings segment = SegmentAt(segmentIndex);
            string standard = segment.SegmentName;
            switch (segment.SegmentType)
            {
                case WirelessStandard.WLan_Dsss_Auto: standard = "WLB"; break;
                case WirelessStandard.WLan_Ofdm_Auto: standard = "WLAX"; break;
                case WirelessStandard.WLan_Ofdm_Auto_320MHz: standard = "WLBE"; break;
                case WirelessStandard.BT_Auto: standard = "BT"; break;
            }

            string common = Csv(segmentIndex, packetIndex, 0, 0, standard);
            string mcsIndex = standard == "WLN" ? Wlan80211nMcsIndex : standard == "WLAC" ? Wlan80211acMcsIndex
                : standard == "WLAX" ? Wlan80211axMcsIndex : standard == "WLBE" ? Wlan80211beMcsIndex : "NONE";
            string ppduType = standard == "WLN" ? Wlan80211nPpduType : standard == "WLAC" ? Wlan80211acPpduType
                : standard == "WLAX" ? Wlan80211axPpduType : standard == "WLBE" ? Wlan80211bePpduType : "NONHT";

            // Data rate, PPDU format, MCS, PPDU type, bandwidth, guard interval, packet type, coding
            // rate and type, modulation, PSDU length, L-SIG parity and number of symbols.
            string ofdm = Csv(standard == "WLA" ? Wlan80211aDataRate : standard == "WLP" ? Wlan80211pDataRate : Wlan80211gDataRate,
                standard == "WLN" ? Wlan80211nPpduFormat : standard == "WLAX" ? Wlan80211axPpduFormat : standard == "WLBE" ? Wlan80211bePpduFormat : "NONHT",
                mcsIndex, ppduType, BandwidthOf(segment), "0.8", "DATA", "3/4", "BCC", "64QAM", 1000, "PASS", NumberOfSymbols);
            switch (standard)
            {
                case "WLB":
                    return Csv(common, Wlan80211bDataRate, "LONG", 1000, "PASS");
                // Bluetooth answers the requested extension code and its blocks: packet and payload
                // header with CRC status, the packet found in the IQ data, BLE data rate and BLR
                // coding scheme, BLR coding indicator, CTE time and type.
                case "BT":
                    return Csv(segmentIndex, packetIndex, extensionCode, 0, standard, btAddress, segment.btPacketType, segment.btPayloadType, segment.btPayloadLength,
                        Requested(extensionCode, new[] { "1", segment.btPacketType, "1", "0", "0", "2A", "2", "1", "PASS" },
                            new[] { segment.btPacketType, segment.btPayloadType, segment.btPayloadLength }, new[] { "NAN", "NAN" }, new[] { "NAN" }, new[] { "NAN", "NAN" }));
                case "BLE":
                    return Csv(segmentIndex, packetIndex, extensionCode, 0, standard, btAddress, blePacketType, segment.blePayloadType, segment.blePayloadLength,
                        Requested(extensionCode, Enumerable.Repeat("NAN", 8).Concat(new[] { "PASS" }).ToArray(),
                            new[] { blePacketType, segment.blePayloadType, segment.blePayloadLength }, new[] { blePacketType.StartsWith("2") ? "2M" : "1M", blrCodingType },
                            new[] { blrCodingType == "S2" ? "1" : "0" }, new[] { segment.bleCTELength, segment.bleCTEType }));
                case "WLA":
                case "WLG":
                    return Csv(common, ofdm);
                case "WLP":
                    return Csv(common, ofdm, SubCarriersOf(segment));
                case "WLAC":
                    return Csv(common, ofdm, 1, 1, "PASS");
                case "WLN":
                    return Csv(common, ofdm, SubCarriersOf(segment), 1, 1, "PASS");
                case "WLAX":
                    return Csv(common, ofdm, SubCarriersOf(segment), 1, 1, 1, "PASS", 0, 0);
                case "WLBE":
                    return Csv(common, ofdm, 1, 1);
                default:
                    return common;
            }
        }

        /// <summary>
        /// The blocks whose bit the extension code sets, bit 0 first.
        /// </summary>
        private static IEnumerable<string> Requested(int extensionCode, params string[][] blocks)
        {
            return Enumerable.Range(0, blocks.Length).Where(bit => (extensionCode & (1 << bit)) != 0).SelectMany(bit => blocks[bit]);
        }

        private string GenerateCaptureInfo(string extensionCode)
        {
            // Status 0 and the segments; per segment its number, status, offset and width in samples
            // and its packets, each with the same four values. The packets share the capture time.
            // With an extension code, the code follows the status and each segment's sampling rate
            // in MHz its packet count.
            List<string> segments = new List<string>();
            int offset = 0;
            for (int segmentIx = 0; segmentIx < numberOfSegments; segmentIx++)
            {
                FakeSegmentSettings segment = segmentSettings[segmentIx];
                int width = SamplesOf(segment.CaptureTime);
                int packets = PacketsOf(segment);
                int packetWidth = width / (2 * packets);
                string info = Csv(segmentIx + 1, 0, offset, width, packets);
                if (extensionCode.Length > 0)
                {
                    info = Csv(info, SamplingRate / 1e6);
                }
                segments.Add(Csv(info, Enumerable.Range(0, packets).Select(packet =>
                    Csv(packet + 1, 0, offset + 2 * packet * packetWidth, packetWidth))));
                offset += width + SamplesOf(segment.SettlingTime);
            }
            return extensionCode.Length > 0 ? Csv(0, extensionCode, numberOfSegments, segments) : Csv(0, numberOfSegments, segments);
        }

        private string GenerateIQInfo(int extensionCode)
        {
            // Per segment its number, status, offset and width in samples; extension bit 0 adds the
            // offset and width with the settling time, bit 1 the sampling rate.
            List<string> segments = new List<string>();
            int offset = 0;
            for (int segmentIx = 0; segmentIx < numberOfSegments; segmentIx++)
            {
                FakeSegmentSettings segment = segmentSettings[segmentIx];
                int settling = SamplesOf(segment.SettlingTime);
                int width = SamplesOf(segment.CaptureTime);
                string info = Csv(segmentIx + 1, 0, offset + settling, width);
                if ((extensionCode & 1) == 1)
                {
                    info = Csv(info, offset, settling + width);
                }
                if ((extensionCode & 2) == 2)
                {
                    info = Csv(info, SamplingRate);
                }
                segments.Add(info);
                offset += settling + width;
            }
            return Csv(extensionCode, numberOfSegments, segments);
        }

        private string GenerateTrueMimoConnectionStatistics()
        {
            // Extension code 0, the overall status, then per true MIMO segment its number, address,
            // connection state and error code.
            List<string> segments = new List<string>();
            bool allConnected = true;
            for (int segmentIx = 0; segmentIx < numberOfSegments; segmentIx++)
            {
                FakeSegmentSettings segment = segmentSettings[segmentIx];
                if (segment.SegmentName.Contains("TMIMO"))
                {
                    segments.Add(Csv(segmentIx + 1, segment.IpAddr, Flag(segment.MimoConnected), 0));
                    allConnected &= segment.MimoConnected;
                }
            }
            return Csv(0, Flag(allConnected), segments.Count, segments);
        }

        #endregion

        #region Limits and path loss

        private string GetSpectralMaskLimits(string query)
        {
            // The mask of each bandwidth the standard uses, from the lowest: the relative limits at
            // the three lower and the three upper offsets. 802.11b has two a side.
            int bandwidths = query.Contains("CONF:SRW:WLAC:") ? 4 : query.Contains("CONF:SRW:WLN:") ? 2 : query.Contains("CONF:SRW:WLP:") ? 3 : 1;
            if (query.Contains("CONF:SRW:WLB:"))
            {
                return "-50,-30,-30,-50";
            }
            return string.Join(",", Enumerable.Repeat("-40,-28,-20,-20,-28,-40", bandwidths));
        }

        private string Get80211pSpectralMaskPowerClassLimits(string query)
        {
            // "SMAS:PCL:ULIM? A,5": the class and bandwidth asked for, then the mask's four levels;
            // each class is stricter far from the channel than the one before.
            string[] classAndBandwidth = ParameterOf(query).Replace(" ", string.Empty).Split(',');
            int outerLimit = -40 - 10 * "ABCD".IndexOf(classAndBandwidth[0], StringComparison.Ordinal);
            return Csv(classAndBandwidth, -20, -28, outerLimit, outerLimit);
        }

        private string GetPathLossTableListCount(string query)
        {
            return pathLossConfiguration.EntriesOf(ParameterOf(query)).Count.ToString(CultureInfo.InvariantCulture);
        }

        private string GetSelectedPathLossTable()
        {
            return pathLossConfiguration.SelectedTable;
        }

        private string GetSelectedPathLossTableEntry(string query)
        {
            // Entries are numbered from 1 and read back as they were written: the frequency, then
            // the losses.
            int entryIndex = Convert.ToInt32(ParameterOf(query), CultureInfo.InvariantCulture);
            List<string> entries = pathLossConfiguration.SelectedEntries;
            if (entryIndex < 1 || entryIndex > entries.Count)
            {
                throw new InvalidOperationException(string.Format("No path-loss entry to fake: {0}", query));
            }
            return entries[entryIndex - 1];
        }

        #endregion

        #region Helpers

        private const double NoiseFloor = -100;
        private const double SamplingRate = 160e6;
        private const int NumberOfSymbols = 100;
        private const double OfdmEvmdB = -38;
        private const double DsssEvmdB = -28;
        private const double BtCrestFactor = 0.3;
        private const double BtDeltaF1Average = 160000;
        private const double BtDeltaF2Average = 140000;
        private const double BleDeltaF1Average = 250000;
        private const double BleDeltaF2Average = 220000;
        private const double InitialFrequencyOffset = 5000;
        private const double CarrierDrift = 10000;
        private const double CarrierDriftRate = 5000;
        private const double BtRmsDevm = 0.05;
        private const double BtPeakDevm = 0.1;
        private const double BtSymbolsUnderDevmLimit = 99.9;
        private const double BtGuardTime = 1e-7;
        private const double BtHalfBandwidth = 0.5e6;
        private const double BtSpan = 3e6;
        private const int BtSpectrumPoints = 61;

        /// <summary>
        /// The segment with the given number, counted from 1 as the fetch queries count.
        /// </summary>
        private FakeSegmentSettings SegmentAt(int segmentIndex)
        {
            if (segmentIndex < 1 || segmentIndex > numberOfSegments)
            {
                throw new InvalidOperationException(string.Format("No segment to fake: {0}", segmentIndex));
            }
            return segmentSettings[segmentIndex - 1];
        }

        private List<int> EnabledGates()
        {
            return Enumerable.Range(1, gateEnable.Length).Where(gate => gateEnable[gate - 1] == "ON" || gateEnable[gate - 1] == "1").ToList();
        }

        private static double PowerOf(FakeSegmentSettings segment)
        {
            return ToDouble(segment.Power);
        }

        private static double FrequencyOf(FakeSegmentSettings segment)
        {
            return ToDouble(segment.Frequency);
        }

        private static int PacketsOf(FakeSegmentSettings segment)
        {
            return Math.Max(1, Convert.ToInt32(segment.NumberOfPackets, CultureInfo.InvariantCulture));
        }

        private static int SamplesOf(string time)
        {
            return (int)Math.Round(ToDouble(time) * SamplingRate);
        }

        private static double CrestFactorOf(FakeSegmentSettings segment)
        {
            switch (segment.SegmentType)
            {
                case WirelessStandard.CW:
                    return 0;
                case WirelessStandard.Bluetooth:
                case WirelessStandard.BluetoothLowEnergy:
                case WirelessStandard.BT_Auto:
                    return BtCrestFactor;
                case WirelessStandard.WLan_B:
                case WirelessStandard.WLan_Dsss_Auto:
                    return 4;
                default:
                    return 9;
            }
        }

        private static int StreamsOf(FakeSegmentSettings segment)
        {
            return segment.SegmentName.Contains("MIMO") ? 2 : 1;
        }

        /// <summary>
        /// The channel bandwidth in MHz, from the PPDU type of the standard where it has one.
        /// </summary>
        private int BandwidthOf(FakeSegmentSettings segment)
        {
            string ppduType;
            switch (segment.SegmentType)
            {
                case WirelessStandard.WLan_B:
                case WirelessStandard.WLan_Dsss_Auto:
                    return 22;
                case WirelessStandard.WLan_P:
                    return 10;
                case WirelessStandard.WLan_Ofdm_Auto_320MHz:
                    return 320;
                case WirelessStandard.WLan_N:
                    ppduType = Wlan80211nPpduType;
                    break;
                case WirelessStandard.WLan_AC:
                    ppduType = Wlan80211acPpduType;
                    break;
                case WirelessStandard.WLan_AX:
                    ppduType = Wlan80211axPpduType;
                    break;
                case WirelessStandard.WLan_BE:
                    ppduType = Wlan80211bePpduType;
                    break;
                default:
                    return 20;
            }
            Match bandwidth = Regex.Match(ppduType, @"\d+");
            return bandwidth.Success ? Convert.ToInt32(bandwidth.Value, CultureInfo.InvariantCulture) : 20;
        }

        /// <summary>
        /// The power spectral density in dBm/MHz.
        /// </summary>
        private double DensityOf(FakeSegmentSettings segment)
        {
            return PowerOf(segment) - 10 * Math.Log10(BandwidthOf(segment));
        }

        /// <summary>
        /// The used sub-carriers of the channel: 52 per 20 MHz, more in the wider channels.
        /// </summary>
        private int SubCarriersOf(FakeSegmentSettings segment)
        {
            int bandwidth = BandwidthOf(segment);
            return bandwidth <= 20 ? 52 : bandwidth == 40 ? 108 : bandwidth == 80 ? 234 : 234 * bandwidth / 80;
        }

        private static int PilotsOf(int subCarriers)
        {
            return subCarriers <= 52 ? 4 : subCarriers <= 108 ? 6 : 8 * subCarriers / 234;
        }

        /// <summary>
        /// The highest, lowest and average EVM around the given average, each in dB and in percent.
        /// </summary>
        private static string EvmValues(double averagedB)
        {
            return Csv(averagedB + 2, Percent(averagedB + 2), averagedB - 2, Percent(averagedB - 2), averagedB, Percent(averagedB));
        }

        private static double Percent(double evmdB)
        {
            return 100 * Math.Pow(10, evmdB / 20);
        }

        /// <summary>
        /// The power of the channels from -n to +n around the carrier, the overall result, the result
        /// per channel. The last two limits of the limit query apply to the second channels and
        /// those beyond.
        /// </summary>
        private string ChannelPowers(double power, int channels, string limitQuery)
        {
            string[] limits = Query(limitQuery).Split(',');
            double secondChannelLimit = ToDouble(limits[limits.Length - 2]);
            double outerChannelLimit = ToDouble(limits[limits.Length - 1]);
            List<int> offsets = Enumerable.Range(-channels, 2 * channels + 1).ToList();
            List<double> powers = offsets.Select(offset => offset == 0 ? power : power - 25 - 20 * (Math.Abs(offset) - 1)).ToList();
            List<bool> passed = offsets.Select((offset, index) => Math.Abs(offset) < 2
                || powers[index] <= (Math.Abs(offset) == 2 ? secondChannelLimit : outerChannelLimit)).ToList();
            return Csv(powers, Flag(passed.All(pass => pass)), passed.Select(pass => (double)Flag(pass)));
        }

        /// <summary>
        /// A value of the fixed answer to a limit query.
        /// </summary>
        private double Limit(string query, int position)
        {
            return ToDouble(Query(query).Split(',')[position]);
        }

        private static string ParameterOf(string query)
        {
            return query.Substring(query.IndexOf(' ') + 1).Trim();
        }

        private static int Flag(bool passed)
        {
            return passed ? 1 : 0;
        }

        private static IEnumerable<double> Trace(int numberOfPoints, Func<int, double> value)
        {
            return Enumerable.Range(0, numberOfPoints).Select(value);
        }

        /// <summary>
        /// Joins values, lists of numbers and lists of replies with commas, numbers in the invariant
        /// culture.
        /// </summary>
        private static string Csv(params object[] values)
        {
            List<string> parts = new List<string>();
            foreach (object value in values)
            {
                if (value is IEnumerable<double>)
                {
                    parts.AddRange(((IEnumerable<double>)value).Select(item => item.ToString(CultureInfo.InvariantCulture)));
                }
                else if (value is IEnumerable<string>)
                {
                    parts.AddRange(((IEnumerable<string>)value).Where(item => item.Length > 0));
                }
                else
                {
                    parts.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", parts);
        }

        #endregion
    }
}
