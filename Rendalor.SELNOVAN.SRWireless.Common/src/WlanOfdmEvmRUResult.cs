namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Represents a result when querying for the WLAN OFDM EVM/Chan Est RU (EVM/CE RU) result.
    /// </summary>
    [TypeConverter(typeof(WlanOfdmEvmRUResultTypeConverter))]
    public class WlanOfdmEvmRUResult
    {
        /// <summary>
        /// Initializes a new instance of the WlanOfdmEvmRUResult class.
        /// </summary>
        /// <param name="values">The result values.</param>
        internal WlanOfdmEvmRUResult(double[] values)
        {
            // Layout: segment, packet, extension code, RU count N, then N averages, N maxima and N
            // minima. That makes 4 + 3N values in all, so N = 2 needs 10 values.
            int counter = 0;

            this.SegmentIndex = (int)values[counter++];
            this.PacketIndex = (int)values[counter++];
            this.ExtensionCode = (int)values[counter++];

            // A zero or negative RU count leaves all three lists empty.
            this.NumberOfRUs = (int)values[counter++];

            this.EvmAvgdB = new List<double>();
            // The three loops must run in the order average, maximum, minimum, because that is the
            // order of the blocks in the array, and the property order does not reflect it.
            for (int i = 0; i < this.NumberOfRUs; ++i)
            {
                this.EvmAvgdB.Add(values[counter++]);
            }

            this.EvmMaxdB = new List<double>();
            for (int i = 0; i < this.NumberOfRUs; ++i)
            {
                this.EvmMaxdB.Add(values[counter++]);
            }

            this.EvmMindB = new List<double>();
            for (int i = 0; i < this.NumberOfRUs; ++i)
            {
                this.EvmMindB.Add(values[counter++]);
            }
        }

        /// <summary>
        /// Gets segment index
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets packet index
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets extension code
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Gets number of RUs
        /// </summary>
        public int NumberOfRUs { get; private set; }

        /// <summary>
        /// Gets EVM max array
        /// </summary>
        public List<double> EvmMaxdB { get; private set; }

        /// <summary>
        /// Gets EVM min array
        /// </summary>
        public List<double> EvmMindB { get; private set; }

        /// <summary>
        /// Gets EVM average array
        /// </summary>
        public List<double> EvmAvgdB { get; private set; }
    }
}
