using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result for each segment of Bluetooth Frequency Range measurement
    /// </summary>
    public class BtFrequencyRangeResult
    {
        /// <summary>
        /// Tracks index for split data string
        /// </summary>
        internal int index = 0;

        /// <summary>
        /// Power array storage
        /// </summary>
        private double[] power;

        /// <summary>
        /// Converts a double array into a BtFrequencyRangeResult object
        /// </summary>
        /// <param name="values">The values.</param>
        internal BtFrequencyRangeResult(double[] values)
        {
            // Resets the shared index field so it points at the first value.
            index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            // Reading the extension code does not change the layout that follows.
            ExtensionCode = (int)values[index++];
            CentreFrequency = values[index++];
            PeakPower = values[index++];
            LowFrequency = values[index++];
            HighFrequency = values[index++];
            // Any non-zero double converts to true.
            ResultLowFrequency = Convert.ToBoolean(values[index++]);
            ResultHighFrequency = Convert.ToBoolean(values[index++]);
            SpectrumBandwidth = (int)values[index++];
            // The point count comes from the response. The array must hold 11 + NumberOfPoints
            // values, for example 16 values for 5 points.
            NumberOfPoints = (int)values[index++];
            // A negative count throws here. Zero gives an empty Power array.
            Power = new double[NumberOfPoints];
            for (int powerIndex = 0; powerIndex < NumberOfPoints; powerIndex++)
            {
                Power[powerIndex] = values[index++];
            }
        }

        /// <summary>
        /// Gets the segment index, from 1 to 8.
        /// </summary>
        /// <value>
        /// The segment index.
        /// </value>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the packet index, from 1 to 5.
        /// </summary>
        /// <value>
        /// The packet index.
        /// </value>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the extension code, 0 for the summary and the number of points found, 1 for the number of points found.
        /// </summary>
        /// <value>
        /// The extension code.
        /// </value>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Gets the centre frequency.
        /// </summary>
        /// <value>
        /// The centre frequency.
        /// </value>
        public double CentreFrequency { get; private set; }

        /// <summary>
        /// Gets the peak power.
        /// </summary>
        /// <value>
        /// The peak power.
        /// </value>
        public double PeakPower { get; private set; }

        /// <summary>
        /// Gets the low frequency.
        /// </summary>
        /// <value>
        /// The low frequency.
        /// </value>
        public double LowFrequency { get; private set; }

        /// <summary>
        /// Gets the high frequency.
        /// </summary>
        /// <value>
        /// The high frequency.
        /// </value>
        public double HighFrequency { get; private set; }

        /// <summary>
        /// Gets the result low frequency, whether occurs on low side of spectrum.
        /// </summary>
        /// <value>
        /// The result low frequency.
        /// </value>
        public bool ResultLowFrequency { get; private set; }

        /// <summary>
        /// Gets the result high frequency, whether occurs on high side of spectrum.
        /// </summary>
        /// <value>
        /// The result high frequency.
        /// </value>
        public bool ResultHighFrequency { get; private set; }

        /// <summary>
        /// Gets the spectrum bandwidth.
        /// </summary>
        /// <value>
        /// The spectrum bandwidth.
        /// </value>
        public int SpectrumBandwidth { get; private set; }

        /// <summary>
        /// Gets the number of points.
        /// </summary>
        /// <value>
        /// The number of points.
        /// </value>
        public int NumberOfPoints { get; private set; }

        /// <summary>
        /// Gets the power over the NumberOfPoints.
        /// </summary>
        /// <value>
        /// The power density.
        /// </value>
        public double[] Power { get { return power; } private set { power = value; } }
    }
}
