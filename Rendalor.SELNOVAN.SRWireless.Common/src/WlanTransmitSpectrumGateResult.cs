using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Represents evaluation results for one gate
	/// </summary>
	public class WlanTransmitSpectrumGateResult
	{
        /// <summary>
        /// Initializes a new instance for a single gate of data
        /// </summary>
        internal WlanTransmitSpectrumGateResult(double[] values, ref int index, int packetNumber, int extensionCode)
        {
            // Each bit of the extension code switches one optional group of fields on or off. The
            // constructor must read exactly the fields the instrument sent for this combination,
            // or every later field shifts by one or more slots.
            bool hasOperatingBandUnwantedEmissions = ((extensionCode & 0x01) == 0x01);
            bool hasMaskViolationPercentage = ((extensionCode & 0x02) == 0x02);
            bool hasDataMultiplePackets = ((extensionCode & 0x04) == 0x04);
            bool hasLowerUpperUnwantedEmissions = ((extensionCode & 0x08) == 0x08);
            bool hasL5U4MaskLimits = ((extensionCode & 0x10) == 0x10);

            // Packet number 0 marks the summary average row. That row carries extra fields (MIMO
            // density, summary-average mask points, worst-case packet numbers) that per-packet
            // rows do not.
            bool isSummaryAverage = (packetNumber == 0);

            // The shared index is advanced past every value consumed, so the caller can parse the
            // next gate from the same array. The read order below is the wire layout and must not
            // be reordered.
            GateNumber = (int)values[index++];
            CarrierSuppression = values[index++];
            PowerSpectralDensity = values[index++];
            // With multiple-packet data, the summary row sends both mW densities and a packet row
            // sends only one. The missing value is set to NaN rather than read, so that no slot is
            // consumed for it.
            if (hasDataMultiplePackets)
            {
                if (isSummaryAverage)
                {
                    PowerSpectralDensitymW = values[index++];
                    PowerSpectralDensityMimomW = values[index++];
                }
                else
                {
                    PowerSpectralDensitymW = values[index++];
                    PowerSpectralDensityMimomW = double.NaN;
                }
            }
            else
            {
                // When a field is not sent, it is set to NaN instead of being left at 0.0, so
                // callers can tell "not reported" from a real zero reading.
                PowerSpectralDensitymW = double.NaN;
                PowerSpectralDensityMimomW = double.NaN;
            }
            OccupiedBandwidth = values[index++];
            // The summary-average mask points exist only on the summary row and only when bit 0x08
            // is set. Otherwise none of these slots are present in the array.
            if (isSummaryAverage && hasLowerUpperUnwantedEmissions)
            {
                // L5 and U5 bracket the L4..U4 points in the layout, so L5 is read first and U5
                // last. With the 0x10 bit set, the block is 10 points x 3 values + 1 percentage =
                // 31 slots; without it, the block is 8 x 3 + 1 = 25 slots.
                if (hasL5U4MaskLimits)
                {
                    L5FrequencyOffsetFromSummaryAverage = values[index++];
                    L5RelativePowerFromSummaryAverage = values[index++];
                    L5AbsolutePowerFromSummaryAverage = values[index++];
                }
                else
                {
                    L5FrequencyOffsetFromSummaryAverage = double.NaN;
                    L5RelativePowerFromSummaryAverage = double.NaN;
                    L5AbsolutePowerFromSummaryAverage = double.NaN;
                }

                L4FrequencyOffsetFromSummaryAverage = values[index++];
                L4RelativePowerFromSummaryAverage = values[index++];
                L4AbsolutePowerFromSummaryAverage = values[index++];

                L3FrequencyOffsetFromSummaryAverage = values[index++];
                L3RelativePowerFromSummaryAverage = values[index++];
                L3AbsolutePowerFromSummaryAverage = values[index++];

                L2FrequencyOffsetFromSummaryAverage = values[index++];
                L2RelativePowerFromSummaryAverage = values[index++];
                L2AbsolutePowerFromSummaryAverage = values[index++];

                L1FrequencyOffsetFromSummaryAverage = values[index++];
                L1RelativePowerFromSummaryAverage = values[index++];
                L1AbsolutePowerFromSummaryAverage = values[index++];

                U1FrequencyOffsetFromSummaryAverage = values[index++];
                U1RelativePowerFromSummaryAverage = values[index++];
                U1AbsolutePowerFromSummaryAverage = values[index++];

                U2FrequencyOffsetFromSummaryAverage = values[index++];
                U2RelativePowerFromSummaryAverage = values[index++];
                U2AbsolutePowerFromSummaryAverage = values[index++];

                U3FrequencyOffsetFromSummaryAverage = values[index++];
                U3RelativePowerFromSummaryAverage = values[index++];
                U3AbsolutePowerFromSummaryAverage = values[index++];

                U4FrequencyOffsetFromSummaryAverage = values[index++];
                U4RelativePowerFromSummaryAverage = values[index++];
                U4AbsolutePowerFromSummaryAverage = values[index++];

                if (hasL5U4MaskLimits)
                {
                    U5FrequencyOffsetFromSummaryAverage = values[index++];
                    U5RelativePowerFromSummaryAverage = values[index++];
                    U5AbsolutePowerFromSummaryAverage = values[index++];
                }
                else
                {
                    U5FrequencyOffsetFromSummaryAverage = double.NaN;
                    U5RelativePowerFromSummaryAverage = double.NaN;
                    U5AbsolutePowerFromSummaryAverage = double.NaN;
                }

                // This percentage closes the summary-average block and is read only inside it,
                // independent of the 0x02 flag.
                MaskViolationPercentageSummaryAverage = values[index++];
            }
            else
            {
                L5FrequencyOffsetFromSummaryAverage = double.NaN;
                L5RelativePowerFromSummaryAverage = double.NaN;
                L5AbsolutePowerFromSummaryAverage = double.NaN;

                L4FrequencyOffsetFromSummaryAverage = double.NaN;
                L4RelativePowerFromSummaryAverage = double.NaN;
                L4AbsolutePowerFromSummaryAverage = double.NaN;

                L3FrequencyOffsetFromSummaryAverage = double.NaN;
                L3RelativePowerFromSummaryAverage = double.NaN;
                L3AbsolutePowerFromSummaryAverage = double.NaN;

                L2FrequencyOffsetFromSummaryAverage = double.NaN;
                L2RelativePowerFromSummaryAverage = double.NaN;
                L2AbsolutePowerFromSummaryAverage = double.NaN;

                L1FrequencyOffsetFromSummaryAverage = double.NaN;
                L1RelativePowerFromSummaryAverage = double.NaN;
                L1AbsolutePowerFromSummaryAverage = double.NaN;

                U1FrequencyOffsetFromSummaryAverage = double.NaN;
                U1RelativePowerFromSummaryAverage = double.NaN;
                U1AbsolutePowerFromSummaryAverage = double.NaN;

                U2FrequencyOffsetFromSummaryAverage = double.NaN;
                U2RelativePowerFromSummaryAverage = double.NaN;
                U2AbsolutePowerFromSummaryAverage = double.NaN;

                U3FrequencyOffsetFromSummaryAverage = double.NaN;
                U3RelativePowerFromSummaryAverage = double.NaN;
                U3AbsolutePowerFromSummaryAverage = double.NaN;

                U4FrequencyOffsetFromSummaryAverage = double.NaN;
                U4RelativePowerFromSummaryAverage = double.NaN;
                U4AbsolutePowerFromSummaryAverage = double.NaN;

                U5FrequencyOffsetFromSummaryAverage = double.NaN;
                U5RelativePowerFromSummaryAverage = double.NaN;
                U5AbsolutePowerFromSummaryAverage = double.NaN;

                // Every property is assigned on every path, so a result never carries stale values
                // from another layout.
                MaskViolationPercentageSummaryAverage = double.NaN;
            }
            // The worst-case block is present for any row when bit 0x01 is set.
            if (hasOperatingBandUnwantedEmissions)
            {
                // Whether L5/U5 are included depends on the row type. The summary row follows the
                // 0x10 mask-limit bit, while a packet row follows the 0x08 bit. Swapping these
                // flags misaligns every later value.
                bool hasL5U4 = false;
                if (isSummaryAverage)
                {
                    hasL5U4 = hasL5U4MaskLimits;
                }
                else
                {
                    hasL5U4 = hasLowerUpperUnwantedEmissions;
                }
                if (hasL5U4)
                {
                    L5WorstCaseFrequencyOffset = values[index++];
                    L5WorstCaseRelativePower = values[index++];
                    L5WorstCaseAbsolutePower = values[index++];
                }
                else
                {
                    L5WorstCaseFrequencyOffset = double.NaN;
                    L5WorstCaseRelativePower = double.NaN;
                    L5WorstCaseAbsolutePower = double.NaN;
                }

                L4WorstCaseFrequencyOffset = values[index++];
                L4WorstCaseRelativePower = values[index++];
                L4WorstCaseAbsolutePower = values[index++];

                L3WorstCaseFrequencyOffset = values[index++];
                L3WorstCaseRelativePower = values[index++];
                L3WorstCaseAbsolutePower = values[index++];

                L2WorstCaseFrequencyOffset = values[index++];
                L2WorstCaseRelativePower = values[index++];
                L2WorstCaseAbsolutePower = values[index++];

                L1WorstCaseFrequencyOffset = values[index++];
                L1WorstCaseRelativePower = values[index++];
                L1WorstCaseAbsolutePower = values[index++];

                U1WorstCaseFrequencyOffset = values[index++];
                U1WorstCaseRelativePower = values[index++];
                U1WorstCaseAbsolutePower = values[index++];

                U2WorstCaseFrequencyOffset = values[index++];
                U2WorstCaseRelativePower = values[index++];
                U2WorstCaseAbsolutePower = values[index++];

                U3WorstCaseFrequencyOffset = values[index++];
                U3WorstCaseRelativePower = values[index++];
                U3WorstCaseAbsolutePower = values[index++];

                U4WorstCaseFrequencyOffset = values[index++];
                U4WorstCaseRelativePower = values[index++];
                U4WorstCaseAbsolutePower = values[index++];

                if (hasL5U4)
                {
                    U5WorstCaseFrequencyOffset = values[index++];
                    U5WorstCaseRelativePower = values[index++];
                    U5WorstCaseAbsolutePower = values[index++];
                }
                else
                {
                    U5WorstCaseFrequencyOffset = double.NaN;
                    U5WorstCaseRelativePower = double.NaN;
                    U5WorstCaseAbsolutePower = double.NaN;
                }

                // Worst-case packet numbers are sent only on the summary row, one per point, in
                // the same L5..U5 order as the values above. For 10 points with L5/U5 that is 10
                // extra slots, and 8 without them.
                if (isSummaryAverage)
                {
                    if (hasL5U4MaskLimits)
                    {
                        L5WorstCasePacketNumber = (int)values[index++];
                    }
                    else
                    {
                        // When a packet number is not sent, it is set to 0 because int cannot hold
                        // NaN. 0 is also the summary-average packet number, so it means "not
                        // reported" here.
                        L5WorstCasePacketNumber = 0;
                    }
                    L4WorstCasePacketNumber = (int)values[index++];

                    L3WorstCasePacketNumber = (int)values[index++];

                    L2WorstCasePacketNumber = (int)values[index++];

                    L1WorstCasePacketNumber = (int)values[index++];

                    U1WorstCasePacketNumber = (int)values[index++];

                    U2WorstCasePacketNumber = (int)values[index++];

                    U3WorstCasePacketNumber = (int)values[index++];

                    U4WorstCasePacketNumber = (int)values[index++];

                    if (hasL5U4MaskLimits)
                    {
                        U5WorstCasePacketNumber = (int)values[index++];
                    }
                    else
                    {
                        U5WorstCasePacketNumber = 0;
                    }
                }
                else
                {
                    L5WorstCasePacketNumber = 0;
                    L4WorstCasePacketNumber = 0;
                    L3WorstCasePacketNumber = 0;
                    L2WorstCasePacketNumber = 0;
                    L1WorstCasePacketNumber = 0;
                    U1WorstCasePacketNumber = 0;
                    U2WorstCasePacketNumber = 0;
                    U3WorstCasePacketNumber = 0;
                    U4WorstCasePacketNumber = 0;
                    U5WorstCasePacketNumber = 0;
                }
            }
            else
            {
                L5WorstCaseFrequencyOffset = double.NaN;
                L5WorstCaseRelativePower = double.NaN;
                L5WorstCaseAbsolutePower = double.NaN;

                L4WorstCaseFrequencyOffset = double.NaN;
                L4WorstCaseRelativePower = double.NaN;
                L4WorstCaseAbsolutePower = double.NaN;

                L3WorstCaseFrequencyOffset = double.NaN;
                L3WorstCaseRelativePower = double.NaN;
                L3WorstCaseAbsolutePower = double.NaN;

                L2WorstCaseFrequencyOffset = double.NaN;
                L2WorstCaseRelativePower = double.NaN;
                L2WorstCaseAbsolutePower = double.NaN;

                L1WorstCaseFrequencyOffset = double.NaN;
                L1WorstCaseRelativePower = double.NaN;
                L1WorstCaseAbsolutePower = double.NaN;

                U1WorstCaseFrequencyOffset = double.NaN;
                U1WorstCaseRelativePower = double.NaN;
                U1WorstCaseAbsolutePower = double.NaN;

                U2WorstCaseFrequencyOffset = double.NaN;
                U2WorstCaseRelativePower = double.NaN;
                U2WorstCaseAbsolutePower = double.NaN;

                U3WorstCaseFrequencyOffset = double.NaN;
                U3WorstCaseRelativePower = double.NaN;
                U3WorstCaseAbsolutePower = double.NaN;

                U4WorstCaseFrequencyOffset = double.NaN;
                U4WorstCaseRelativePower = double.NaN;
                U4WorstCaseAbsolutePower = double.NaN;

                U5WorstCaseFrequencyOffset = double.NaN;
                U5WorstCaseRelativePower = double.NaN;
                U5WorstCaseAbsolutePower = double.NaN;

                L5WorstCasePacketNumber = 0;
                L4WorstCasePacketNumber = 0;
                L3WorstCasePacketNumber = 0;
                L2WorstCasePacketNumber = 0;
                L1WorstCasePacketNumber = 0;
                U1WorstCasePacketNumber = 0;
                U2WorstCasePacketNumber = 0;
                U3WorstCasePacketNumber = 0;
                U4WorstCasePacketNumber = 0;
                U5WorstCasePacketNumber = 0;
            }
            // When bit 0x02 is set, the mask violation percentage is read for every row. Its
            // packet number follows only on the summary row.
            if (hasMaskViolationPercentage)
            {
                MaskViolationPercentage = values[index++];
                if (isSummaryAverage)
                {
                    MaskViolationPercentagePacketNumber = (int)values[index++];
                }
                else
                {
                    MaskViolationPercentagePacketNumber = 0;
                }
            }
            else
            {
                MaskViolationPercentage = double.NaN;
                MaskViolationPercentagePacketNumber = 0;
            }

            // The four pass flags always close the gate record, whatever the extension code.
            // Convert.ToBoolean turns any nonzero value into true, and NaN also converts to true.
            SpectralMaskLimitPass = Convert.ToBoolean(values[index++]);
            CarrierSupressionLimitPass = Convert.ToBoolean(values[index++]);
            PowerSpectralDensityLimitPass = Convert.ToBoolean(values[index++]);
            OccupiedBandwidthLimitPass = Convert.ToBoolean(values[index++]);
        }
        /// <summary>
        /// Gets the index of the gate
        /// </summary>
        public int GateNumber { get; private set; }
        /// <summary>
        /// Gets the value of the carrier suppression for the gate in dBm
		/// </summary>
		public double CarrierSuppression { get; private set; }
        /// <summary>
        /// Gets the value of the power spectral density in dBm/100kHz
        /// </summary>
        public double PowerSpectralDensity { get; private set; }
        /// <summary>
        /// Gets the value of the power spectral density in mW/100kHz
        /// </summary>
        public double PowerSpectralDensitymW { get; private set; }
        /// <summary>
        /// Gets the value of the power spectral density in mW/100kHz for 2 antennas
        /// </summary>
        public double PowerSpectralDensityMimomW { get; private set; }
        /// <summary>
        /// Gets of the occupied bandwidth of the gate in Hz
        /// </summary>
        public double OccupiedBandwidth { get; private set; }
        /// <summary>
        /// Gets the worst case spectral mask limit pass status for the gate
        /// </summary>
        public bool SpectralMaskLimitPass { get; private set; }
        /// <summary>
        /// Gets the worst case carrier supression limit pass status for the gate
        /// </summary>
        public bool CarrierSupressionLimitPass { get; private set; }
        /// <summary>
        /// Gets the worst case power spectral density limit result for the gate
        /// </summary>
        public bool PowerSpectralDensityLimitPass { get; private set; }
        /// <summary>
        /// Gets the worst case occupied bandwidth limit result for the gate
        /// </summary>
        public bool OccupiedBandwidthLimitPass { get; private set; }
        /// <summary>
        /// Gets the L5 frequency offset for the summary average
        /// </summary>
        public double L5FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L5 relative power for the summary average 
        /// </summary>
        public double L5RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L5 absolute power for the summary average
        /// </summary>
        public double L5AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L4 frequency offset for the summary average
        /// </summary>
        public double L4FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L4 relative power for the summary average 
        /// </summary>
        public double L4RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L4 absolute power for the summary average
        /// </summary>
        public double L4AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L3 frequency offset for the summary average
        /// </summary>
        public double L3FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L3 relative power for the summary average 
        /// </summary>
        public double L3RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L3 absolute power for the summary average
        /// </summary>
        public double L3AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L2 frequency offset for the summary average
        /// </summary>
        public double L2FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L2 relative power for the summary average 
        /// </summary>
        public double L2RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L2 absolute power for the summary average
        /// </summary>
        public double L2AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L1 frequency offset for the summary average
        /// </summary>
        public double L1FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L1 relative power for the summary average 
        /// </summary>
        public double L1RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L1 absolute power for the summary average
        /// </summary>
        public double L1AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U1 frequency offset for the summary average
        /// </summary>
        public double U1FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U1 relative power for the summary average 
        /// </summary>
        public double U1RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U1 absolute power for the summary average
        /// </summary>
        public double U1AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U2 frequency offset for the summary average
        /// </summary>
        public double U2FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U2 relative power for the summary average 
        /// </summary>
        public double U2RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U2 absolute power for the summary average
        /// </summary>
        public double U2AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U3 frequency offset for the summary average
        /// </summary>
        public double U3FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U3 relative power for the summary average 
        /// </summary>
        public double U3RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U3 absolute power for the summary average
        /// </summary>
        public double U3AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U4 frequency offset for the summary average
        /// </summary>
        public double U4FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U4 relative power for the summary average 
        /// </summary>
        public double U4RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U4 absolute power for the summary average
        /// </summary>
        public double U4AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U5 frequency offset for the summary average
        /// </summary>
        public double U5FrequencyOffsetFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U5 relative power for the summary average 
        /// </summary>
        public double U5RelativePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the U5 absolute power for the summary average
        /// </summary>
        public double U5AbsolutePowerFromSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the mask violation percentage for the summary average (NaN when not meaningful)
        /// </summary>
        public double MaskViolationPercentageSummaryAverage { get; private set; }
        /// <summary>
        /// Gets the L5 worst case frequency offset
        /// </summary>
        public double L5WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the L5 worst case relative power
        /// </summary>
        public double L5WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the L5 worst case absolute power
        /// </summary>
        public double L5WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the L4 worst case frequency offset
        /// </summary>
        public double L4WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the L4 worst case relative power
        /// </summary>
        public double L4WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the L4 worst case absolute power
        /// </summary>
        public double L4WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the L3 worst case frequency offset
        /// </summary>
        public double L3WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the L3 worst case relative power
        /// </summary>
        public double L3WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the L3 worst case absolute power
        /// </summary>
        public double L3WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the L2 worst case frequency offset
        /// </summary>
        public double L2WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the L2 worst case relative power
        /// </summary>
        public double L2WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the L2 worst case absolute power
        /// </summary>
        public double L2WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the L1 worst case frequency offset
        /// </summary>
        public double L1WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the L1 worst case relative power
        /// </summary>
        public double L1WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the L1 worst case absolute power
        /// </summary>
        public double L1WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the U1 worst case frequency offset
        /// </summary>
        public double U1WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the U1 worst case relative power
        /// </summary>
        public double U1WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the U1 worst case absolute power
        /// </summary>
        public double U1WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the U2 worst case frequency offset
        /// </summary>
        public double U2WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the U2 worst case relative power
        /// </summary>
        public double U2WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the U2 worst case absolute power
        /// </summary>
        public double U2WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the U3 worst case frequency offset
        /// </summary>
        public double U3WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the U3 worst case relative power
        /// </summary>
        public double U3WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the U3 worst case absolute power
        /// </summary>
        public double U3WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the U4 worst case frequency offset
        /// </summary>
        public double U4WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the U4 worst case relative power
        /// </summary>
        public double U4WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the U4 worst case absolute power
        /// </summary>
        public double U4WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the U5 worst case frequency offset
        /// </summary>
        public double U5WorstCaseFrequencyOffset { get; private set; }
        /// <summary>
        /// Gets the U5 worst case relative power
        /// </summary>
        public double U5WorstCaseRelativePower { get; private set; }
        /// <summary>
        /// Gets the U5 worst case absolute power
        /// </summary>
        public double U5WorstCaseAbsolutePower { get; private set; }
        /// <summary>
        /// Gets the packet number of the L5 worst case (0 if not meaningful)
        /// </summary>
        public int L5WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the L4 worst case (0 if not meaningful)
        /// </summary>
        public int L4WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the L3 worst case (0 if not meaningful)
        /// </summary>
        public int L3WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the L2 worst case (0 if not meaningful)
        /// </summary>
        public int L2WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the L1 worst case (0 if not meaningful)
        /// </summary>
        public int L1WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the U1 worst case (0 if not meaningful)
        /// </summary>
        public int U1WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the U2 worst case (0 if not meaningful)
        /// </summary>
        public int U2WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the U3 worst case (0 if not meaningful)
        /// </summary>
        public int U3WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the U4 worst case (0 if not meaningful)
        /// </summary>
        public int U4WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the packet number of the U5 worst case (0 if not meaningful)
        /// </summary>
        public int U5WorstCasePacketNumber { get; private set; }
        /// <summary>
        /// Gets the mask violation percentage (NaN when not meaningful)
        /// </summary>
        public double MaskViolationPercentage { get; private set; }
        /// <summary>
        /// Gets the packet number is the mask violation percentage (0 if not meaningful)
        /// </summary>
        public int MaskViolationPercentagePacketNumber { get; private set; }
    }
}
