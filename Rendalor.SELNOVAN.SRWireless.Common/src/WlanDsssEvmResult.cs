using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results from a SEGMENT:RESULT:WLAN:DSSS:EVM? or SEGMENT:RESULT:WLAN:OFDM? query.
    /// </summary>
    [TypeConverter(typeof(WlanDsssEvmResultTypeConverter))]
    public class WlanDsssEvmResult
    {
        /// <summary>
        /// Fields are read strictly in order, and optional fields are included only when their
        /// extension bit is set, so each flag test must stay at its position.
        /// </summary>
        internal WlanDsssEvmResult(double[] values)
        {
            int index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];

            int extCodeIdx;
            // The summary reply (packet index 0) carries two extra fields, which moves the point
            // where an extension code can be detected.
            if (PacketIndex == 0)
                extCodeIdx = 20;
            else
                extCodeIdx = 18;

            // check that extension codes are present
            // have to do this otherwise we don't 
            // know if a low value is extension code or EVM
            if (values.Length > extCodeIdx)
                ExtensionCode = (int)values[index++];
            else
                ExtensionCode = 0;

            EvmMaxdB = values[index++];
            EvmMaxPct = values[index++];
            EvmMindB = values[index++];
            EvmMinPct = values[index++];
            EvmAvgdB = values[index++];
            EvmAvgPct = values[index++];

            //Peak result is only available for the packet index 0 case (summary result case)
            if ((ExtensionCode & (int)ExtensionCodeBits.EVM_PEAK) == (int)ExtensionCodeBits.EVM_PEAK)
            {
                // Peak values are read only for the summary; a packet reply with the flag set
                // still gets NaN and consumes no fields.
                if (PacketIndex == 0)
                {
                    EvmPeakdB = values[index++];
                    EvmPeakPct = values[index++];
                }
                else
                {
                    EvmPeakdB = double.NaN;
                    EvmPeakPct = double.NaN;
                }
            }
            else
            {
                EvmPeakdB = double.NaN;
                EvmPeakPct = double.NaN;
            }

            CentreFrequencyTolerancePpm = values[index++];
            CentreFrequencyToleranceHz = values[index++];
            PhaseError = values[index++];
            MagnitudeError = values[index++];
            IqOffset = values[index++];

            // Carrier suppression is read only when its bit is set and is otherwise NaN.
            if ((ExtensionCode & (int)ExtensionCodeBits.CARRIER_SUPPRESSION) == (int)ExtensionCodeBits.CARRIER_SUPPRESSION)
                CarrierSuppressionFromIq = values[index++];
            else
                CarrierSuppressionFromIq = double.NaN;

            ChipClockErrorPpm = values[index++];
            ChipClockErrorHz = values[index++];

            // Both imbalance values come together under one bit.
            if ((ExtensionCode & (int)ExtensionCodeBits.IQ_IMBALANCE) == (int)ExtensionCodeBits.IQ_IMBALANCE)
            {
                AmplitudeImbalance = values[index++];
                PhaseImbalance = values[index++];
            }
            else
            {
                AmplitudeImbalance = double.NaN;
                PhaseImbalance = double.NaN;
            }

            // Pass flags are sent as numbers; any nonzero value, including NaN, converts to true.
            EvmPassed = Convert.ToBoolean(values[index++]);
            CentreFrequencyTolerancePassed = Convert.ToBoolean(values[index++]);
            ChipClockErrorPassed = Convert.ToBoolean(values[index++]);

            // This second carrier suppression check must match the earlier one, or the fields
            // after it shift by one.
            if ((ExtensionCode & (int)ExtensionCodeBits.CARRIER_SUPPRESSION) == (int)ExtensionCodeBits.CARRIER_SUPPRESSION)
                CarrierSuppressionFromIqPassed = Convert.ToBoolean(values[index++]);
            else
                CarrierSuppressionFromIqPassed = false;

            // These packet numbers are optional trailing fields; when absent they stay 0.
            if (values.Length > index)
                MaxEvmPacketNumber = (int)values[index++];

            if (values.Length > index)
                MinEvmPacketNumber = (int)values[index++];

            // The peak packet number is read last and only for a summary with the peak bit set.
            if ((ExtensionCode & (int)ExtensionCodeBits.EVM_PEAK) == (int)ExtensionCodeBits.EVM_PEAK)
            {
                if (PacketIndex == 0)
                    MaxEvmPeakPacketNumber = (int)values[index++];
                else
                    MaxEvmPeakPacketNumber = 0;
            }
            else
            {
                MaxEvmPeakPacketNumber = 0;
            }
        }

        /// <summary>
        /// Returns the segment index of the results.
        /// </summary>
        public int SegmentIndex { get; private set; }
        /// <summary>
        /// Returns the packet index of the packet. A packet index of 0 indicates the result is a summary result for the segment.
        /// </summary>
        public int PacketIndex { get; private set; }
        /// <summary>
        /// Returns the extension code.
        /// </summary>
        public int ExtensionCode { get; private set; }
        /// <summary>
        /// Returns the maximum EVM of the currently captured data in dB.
        /// </summary>
        public double EvmMaxdB { get; private set; }
        /// <summary>
        /// Returns the maximum EVM of the currently captured data in percent.
        /// </summary>
        public double EvmMaxPct { get; private set; }
        /// <summary>
        /// Returns the minimum EVM of the currently captured data in dB.
        /// </summary>
        public double EvmMindB { get; private set; }
        /// <summary>
        /// Returns the minimum EVM of the currently captured data in percent.
        /// </summary>
        public double EvmMinPct { get; private set; }
        /// <summary>
        /// Returns the average EVM of the currently captured data in dB.
        /// </summary>
        public double EvmAvgdB { get; private set; }
        /// <summary>
        /// Returns the average EVM of the currently captured data in percent.
        /// </summary>
        public double EvmAvgPct { get; private set; }
        /// <summary>
        /// Returns the peak EVM of the currently captured data in dB.
        /// </summary>
        public double EvmPeakdB { get; private set; }
        /// <summary>
        /// Returns the peak EVM of the currently captured data in percent.
        /// </summary>
        public double EvmPeakPct { get; private set; }
        /// <summary>
        /// Returns the centre frequency tolerance of the IEEE 802.11b signal in ppm.
        /// </summary>
        public double CentreFrequencyTolerancePpm { get; private set; }
        /// <summary>
        /// Returns the centre frequency tolerance of the IEEE 802.11b signal in Hz.
        /// </summary>
        public double CentreFrequencyToleranceHz { get; private set; }
        /// <summary>
        /// Returns the I/Q creator feedthrough level for the IEEE 802.11b signal.
        /// </summary>
        public double IqOffset { get; private set; }
        /// <summary>
        /// Returns the carrier suppression level of the IEEE 802.11b signal.
        /// </summary>
        public double CarrierSuppressionFromIq { get; private set; }
        /// <summary>
        /// Returns the phase error of the IEEE 802.11b signal.
        /// </summary>
        public double PhaseError { get; private set; }
        /// <summary>
        /// Returns the magnitude error of the IEEE 802.11b signal.
        /// </summary>
        public double MagnitudeError { get; private set; }
        /// <summary>
        /// Returns the chip clock error of the IEEE 802.11b signal in ppm.
        /// </summary>
        public double ChipClockErrorPpm { get; private set; }
        /// <summary>
        /// Returns the chip clock error of the IEEE 802.11b signal in Hz.
        /// </summary>
        public double ChipClockErrorHz { get; private set; }
        /// <summary>
        /// Returns the I/Q amplitude imbalance of the IEEE 802.11b signal.
        /// </summary>
        public double AmplitudeImbalance { get; private set; }
        /// <summary>
        /// Returns the I/Q phase imbalance of the IEEE 802.11b signal.
        /// </summary>
        public double PhaseImbalance { get; private set; }
        /// <summary>
        /// Indicates if the currently measured EVM passes.
        /// </summary>
        public bool EvmPassed { get; private set; }
        /// <summary>
        /// Indicates if the currently centre frequency tolerance measured passes.
        /// </summary>
        public bool CentreFrequencyTolerancePassed { get; private set; }
        /// <summary>
        /// Indicates if the currently chip clock error measured passes.
        /// </summary>
        public bool ChipClockErrorPassed { get; private set; }
        /// <summary>
        /// Indicates if the currently carrier suppression measured passes.
        /// </summary>
        public bool CarrierSuppressionFromIqPassed { get; private set; }
        /// <summary>
        /// Returns the packet number of the highest measured EVM.
        /// </summary>
        public int MaxEvmPacketNumber { get; private set; }
        /// <summary>
        /// Returns the packet number of the lowest measured EVM.
        /// </summary>
        public int MinEvmPacketNumber { get; private set; }
        /// <summary>
        /// Returns the packet number of the highest measured peak EVM.
        /// </summary>
        public int MaxEvmPeakPacketNumber { get; private set; }
    }

    /// <summary>
    /// Bits of the extension code in a DSSS EVM reply; each one adds a group of optional fields.
    /// </summary>
    internal enum ExtensionCodeBits
    {
        CARRIER_SUPPRESSION = 0x1,
        IQ_IMBALANCE = 0x2,
        EVM_PEAK = 0x4
    }
}
