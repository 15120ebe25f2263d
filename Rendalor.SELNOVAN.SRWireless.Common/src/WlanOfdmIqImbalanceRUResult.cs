using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Results for single resource unit iq imbalance
    /// </summary>
    [TypeConverter(typeof(WlanOfdmIqImbalanceRUResultTypeConverter))]
    public class WlanOfdmIqImbalanceRUResult
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmIqImbalanceRUResult" /> class.
        /// </summary>
        /// <param name="values">The values.</param>
        internal WlanOfdmIqImbalanceRUResult(double[] values)
        {
            // Four header values, then six blocks of NumberOfRUs values each: amp avg, max, min,
            // then phase avg, max, min.
            int index = 0;
            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            ExtensionCode = (int)values[index++];
            // For 3 resource units the array needs 4 + 6 × 3 = 22 values.
            NumberOfRUs = (int)values[index++];

            // The block order is fixed by the response, not by the order of the properties. Avg
            // comes first, then max, then min.
            AmpAvgdB = new List<double>();
            for (int counter = 0; counter < NumberOfRUs; counter++) AmpAvgdB.Add(values[index++]);

            AmpMaxdB = new List<double>();
            for (int counter = 0; counter < NumberOfRUs; counter++) AmpMaxdB.Add(values[index++]);

            AmpMindB = new List<double>();
            for (int counter = 0; counter < NumberOfRUs; counter++) AmpMindB.Add(values[index++]);

            // Phase values start at position 4 + 3 × NumberOfRUs, after the three amplitude
            // blocks.
            PhaseAvgdB = new List<double>();
            for (int counter = 0; counter < NumberOfRUs; counter++) PhaseAvgdB.Add(values[index++]);

            PhaseMaxdB = new List<double>();
            for (int counter = 0; counter < NumberOfRUs; counter++) PhaseMaxdB.Add(values[index++]);

            PhaseMindB = new List<double>();
            for (int counter = 0; counter < NumberOfRUs; counter++) PhaseMindB.Add(values[index++]);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the index of the segment of the available Bluetooth test gear that was measured. Specify a value from 1 to 8.
        /// </summary>
        /// <value>
        /// The index of the segment.
        /// </value>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the index of the packet of the segment that was measured. Specify a value from 1 to 5.
        /// </summary>
        /// <value>
        /// The index of the packet.
        /// </value>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Variable the reports whether there is extension data available for this measurement or not, For non-MIMO measurements this value has no affect.
        /// </summary>
        /// <value>
        /// The extension code.
        /// </value>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Gets the number of resource units.
        /// </summary>
        /// <value>
        /// The number of resource units.
        /// </value>
        public int NumberOfRUs { get; private set; }

        /// <summary>
        /// Gets the amp maximum dB.
        /// </summary>
        /// <value>
        /// The amp maximum dB.
        /// </value>
        public List<double> AmpMaxdB { get; private set; }

        /// <summary>
        /// Gets the amp minimum dB.
        /// </summary>
        /// <value>
        /// The amp minimum dB.
        /// </value>
        public List<double> AmpMindB { get; private set; }

        /// <summary>
        /// Gets the amp average dB.
        /// </summary>
        /// <value>
        /// The amp average dB.
        /// </value>
        public List<double> AmpAvgdB { get; private set; }

        /// <summary>
        /// Gets the phase maximum dB.
        /// </summary>
        /// <value>
        /// The phase maximum dB.
        /// </value>
        public List<double> PhaseMaxdB { get; private set; }

        /// <summary>
        /// Gets the phase minimum dB.
        /// </summary>
        /// <value>
        /// The phase minimum dB.
        /// </value>
        public List<double> PhaseMindB { get; private set; }

        /// <summary>
        /// Gets the phase average dB.
        /// </summary>
        /// <value>
        /// The phase average dB.
        /// </value>
        public List<double> PhaseAvgdB { get; private set; }
        #endregion
    }
}
