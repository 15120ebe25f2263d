using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// List of spot frequencies in WLAN
    /// </summary>
    [TypeConverter(typeof(WlanSpotFrequencyListTypeConverter))]
    public class WlanSpotFrequencyList
    {
        /// <summary>
        /// Frequency storage
        /// </summary>
        private List<double> frequencies = new List<double>();

        /// <summary>
        /// Converts a double array into a WlanSpotFrequencyList object
        /// </summary>
        /// <param name="values">The values.</param>
        internal WlanSpotFrequencyList(double[] values)
        {
            // The first value is the count, followed by that many frequencies. The array must hold
            // Count + 1 values.
            int index = 0;
            Count = (int)values[index++];
            // A zero or negative count gives an empty list, but Count keeps the value that was
            // read.
            for (int frequencyIndex = 0; frequencyIndex < Count; frequencyIndex++)
            {
                frequencies.Add(values[index++]);
            }
        }

        /// <summary>
        /// Gets the number of frequencies.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Gets the frequency at the given position.
        /// </summary>
        /// <param name="index">The position.</param>
        /// <returns>The frequency.</returns>
        public double Frequencies(int index)
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list.
            return frequencies[index];
        }

        /// <summary>
        /// Gets the frequency at the given position.
        /// </summary>
        /// <param name="index">The position.</param>
        public double this[int index]
        {
            get
            {
                return frequencies[index];
            }
        }
    }
}
