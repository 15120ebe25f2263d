using System;
using System.ComponentModel;
using System.Collections.Generic;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the OFDM EVM query results
    /// </summary>
    [TypeConverter(typeof(WlanOfdmEvmResultTypeConverter))]
    public class WlanOfdmEvmResult
    {
        #region Constructors
        /// <summary>
        /// Reads the reply values strictly in order, so the position of every later field depends
        /// on which optional fields came before it.
        /// </summary>
        internal WlanOfdmEvmResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];

            // number of values sent without an extension code
            int lengthWithoutExtension = 0;
            // Packet index 0 is the summary row, which carries two more values (the max and min
            // EVM packet numbers) than a single-packet row.
            if (PacketIndex == 0)
            {
                lengthWithoutExtension = 21;
            }
            else
            {
                lengthWithoutExtension = 19;
            }

            // A reply longer than the base length carries an extension code in the third slot. For
            // example, a summary row of 22 values has one, while a row of exactly 21 has none.
            if (values.Length > lengthWithoutExtension)
            {
                ExtensionCode = (int)values[i++];
            }
            else
            {
                ExtensionCode = 0;
            }

            NumberOfSubCarriers = (int)values[i++];
            NumberOfSymbols = (int)values[i++];
            CentreFrequencyLeakage = values[i++];
            SymbolClockFrequencyTolerancePpm = values[i++];
            CentreFrequencyTolerancePpm = values[i++];
            CentreFrequencyToleranceHz = values[i++];
            EvmMaxdB = values[i++];
            EvmMaxPct = values[i++];
            EvmMindB = values[i++];
            EvmMinPct = values[i++];
            EvmAvgdB = values[i++];
            EvmAvgPct = values[i++];

            // Bit 1 of the extension code adds three IQ impairment values. When the bit is clear
            // they are reported as NaN rather than zero.
            if ((ExtensionCode & 1) == 1)
            {
                AmplitudeImbalance = values[i++];
                PhaseImbalance = values[i++];
                PhaseError = values[i++];
            }
            else
            {
                AmplitudeImbalance = double.NaN;
                PhaseImbalance = double.NaN;
                PhaseError = double.NaN;
            }

            CentreFrequencyLeakagePassed = Convert.ToBoolean(values[i++]);
            SymbolClockFrequencyTolerancePassed = Convert.ToBoolean(values[i++]);
            CentreFrequencyTolerancePassed = Convert.ToBoolean(values[i++]);
            EvmPassed = Convert.ToBoolean(values[i++]);

            // A NaN in the flatness slot means no flatness result. The slot is consumed either
            // way, so the index advances after the branch.
            if (double.IsNaN(values[i]))
            {
                SpectralFlatnessPassed = false;
                SpectralFlatness = double.NaN;
            }
            else
            {
                SpectralFlatnessPassed = Convert.ToBoolean(values[i]);
                SpectralFlatness = 0.0;
            }
            i++;

            // The summary row may still omit either packet number, so each read is guarded by the
            // remaining length.
            if (PacketIndex == 0)
            {
                if (values.Length > i)
                {
                    MaxEvmPacketNumber = (int)values[i++];
                }
                if (values.Length > i)
                {
                    MinEvmPacketNumber = (int)values[i++];
                }
            }

            // The unused tone slot is always consumed when bit 2 is set, whether it holds NaN or a
            // pass flag.
            if ((ExtensionCode & 2) == 2)
            {
                if (double.IsNaN(values[i]))
                {
                    UnusedToneErrorPassed = false;
                    UnusedToneError = double.NaN;
                    i++;
                }
                else
                {
                    UnusedToneErrorPassed = Convert.ToBoolean(values[i++]);
                    UnusedToneError = 0.0;
                }
            }

            // The per-RU block is a count followed by that many pass flags. For example, a count
            // of 3 consumes 1 + 1 + 3 = 5 values.
            if ((ExtensionCode & 4) == 4)
            {
                OfdmEvmPassedAllRU = Convert.ToBoolean(values[i++]);
                NumberOfRU = (int)values[i++];
                OfdmEvmPassedOfRU = new List<bool>();
                for (int ru = 0; ru < NumberOfRU; ru++)
                {
                    OfdmEvmPassedOfRU.Add(Convert.ToBoolean(values[i++]));
                }
            }

            // Bit 8 adds the DC power of the centre leakage as the last value. When the bit is
            // clear, the property stays 0.
            if ((ExtensionCode & 8) == 8)
            {
                CentFreqLeakDCPwr = values[i++];
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the SegmentIndex
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the PacketIndex
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the ExtensionCode
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Gets the number of sub carriers
        /// </summary>
        public int NumberOfSubCarriers { get; private set; }

        /// <summary>
        /// Gets the number of symbols
        /// </summary>
        public int NumberOfSymbols { get; private set; }

        /// <summary>
        /// Gets the centre frequency leakage
        /// </summary>
        public double CentreFrequencyLeakage { get; private set; }

        /// <summary>
        /// Gets the centre frequency leakage DC power
        /// </summary>
        public double CentFreqLeakDCPwr { get; private set; }

        /// <summary>
        /// Gets the symbol clock frequency tolerance in ppm
        /// </summary>
        public double SymbolClockFrequencyTolerancePpm { get; private set; }

        /// <summary>
        /// Gets the centre frequency tolerance in ppm
        /// </summary>
        public double CentreFrequencyTolerancePpm { get; private set; }

        /// <summary>
        /// Gets the centre frequency tolerance in Hz
        /// </summary>
        public double CentreFrequencyToleranceHz { get; private set; }

        /// <summary>
        /// Gets the maximum EVM in dB
        /// </summary>
        public double EvmMaxdB { get; private set; }

        /// <summary>
        /// Gets the maximum EVM in percent
        /// </summary>
        public double EvmMaxPct { get; private set; }

        /// <summary>
        /// Gets the minimum EVM in dB
        /// </summary>
        public double EvmMindB { get; private set; }

        /// <summary>
        /// Gets the minimum EVM in percent
        /// </summary>
        public double EvmMinPct { get; private set; }

        /// <summary>
        /// Gets the average EVM in dB
        /// </summary>
        public double EvmAvgdB { get; private set; }

        /// <summary>
        /// Gets the average EVM in percent
        /// </summary>
        public double EvmAvgPct { get; private set; }

        /// <summary>
        /// Gets the amplitude imbalance
        /// </summary>
        public double AmplitudeImbalance { get; private set; }

        /// <summary>
        /// Gets the phase imbalance
        /// </summary>
        public double PhaseImbalance { get; private set; }

        /// <summary>
        /// Gets the phase error
        /// </summary>
        public double PhaseError { get; private set; }

        /// <summary>
        /// Gets whether the EVM is within specified limits
        /// </summary>
        public bool EvmPassed { get; private set; }

        /// <summary>
        /// Gets whether the centre frequency tolerance is within specified limits
        /// </summary>
        public bool CentreFrequencyTolerancePassed { get; private set; }

        /// <summary>
        /// Gets whether the centre frequency leakage is within specified limits
        /// </summary>
        public bool CentreFrequencyLeakagePassed { get; private set; }

        /// <summary>
        /// Gets whether the spectral flatness is within specified limits
        /// </summary>
        public bool SpectralFlatnessPassed { get; private set; }

        /// <summary>
        /// Gets whether the symbol clock frequency tolerance is within specified limits
        /// </summary>
        public bool SymbolClockFrequencyTolerancePassed { get; private set; }

        /// <summary>
        /// Gets the packet number with the maximum EVM
        /// </summary>
        public int MaxEvmPacketNumber { get; private set; }

        /// <summary>
        /// Gets the packet number with the minimum EVM
        /// </summary>
        public int MinEvmPacketNumber { get; private set; }

        /// <summary>
        /// Gets the spectral flatness
        /// </summary>
        public double SpectralFlatness { get; private set; }

        /// <summary>
        /// Gets the unused tone error
        /// </summary>
        public double UnusedToneError { get; private set; }

        /// <summary>
        /// Gets whether the unused tone error is within specified limits
        /// </summary>
        public bool UnusedToneErrorPassed { get; private set; }

        /// <summary>
        /// Gets whether the EVM passed for all resource units
        /// </summary>
        public bool OfdmEvmPassedAllRU { get; private set; }

        /// <summary>
        /// Gets the number of resource units
        /// </summary>
        public int NumberOfRU { get; private set; }

        /// <summary>
        /// Gets whether the EVM passed for each resource unit
        /// </summary>
        public List<bool> OfdmEvmPassedOfRU { get; private set; }
        #endregion
    }
}
