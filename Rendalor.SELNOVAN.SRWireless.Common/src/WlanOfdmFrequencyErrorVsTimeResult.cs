namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Represents a result when querying for the WLAN OFDM frequency error vs time result.
    /// </summary>
    [TypeConverter(typeof(WlanOfdmFrequencyErrorVsTimeResultTypeConverter))]
    public class WlanOfdmFrequencyErrorVsTimeResult
    {
        /// <summary>
        /// Initializes a new instance of the WlanOfdmFrequencyErrorVsTimeResult class.
        /// </summary>
        /// <param name="values">The result values.</param>
        internal WlanOfdmFrequencyErrorVsTimeResult(double[] values)
        {
            // Values are read strictly in sequence, so the field order here must match the order
            // of the instrument's value array, and moving any read shifts every later field.
            int counter = 0;

            this.SegmentIndex = (int)values[counter++];
            this.PacketIndex = (int)values[counter++];
            this.ExtensionCode = (int)values[counter++];

            this.LengthInMicroSeconds = (int)values[counter++];
            this.SamplesPerMicroSecond = (int)values[counter++];
            this.FrequencyOffset = (int)values[counter++];

            this.LengthInSamples = (int)values[counter++];

            // Each count read from the array sets how many values the next loop takes, so a wrong
            // count misaligns all reads after it.
            this.ShortTraningSequenceOffsetInSamples = (int)values[counter++];

            this.ShortTraningSequenceLengthInSamples = (int)values[counter++];

            this.ShortTraningSequenceFrequencyError = new List<double>();
            // A zero or negative short training sequence length adds no samples and leaves the
            // list empty, and reading goes straight on to the long training sequence offset.
            for (int i = 0; i < this.ShortTraningSequenceLengthInSamples; ++i)
            {
                this.ShortTraningSequenceFrequencyError.Add(values[counter++]);
            }

            // This offset sits right after the short training sequence samples. For example, with
            // a short length of 3 it is read at index 9 + 3 = 12.
            this.LongTraningSequenceOffsetInSamples = (int)values[counter++];

            this.LongTraningSequenceLengthInSamples = (int)values[counter++];

            this.LongTraningSequenceFrequencyError = new List<double>();
            // The array must hold at least 11 + short length + long length values, otherwise
            // IndexOutOfRangeException is thrown.
            for (int i = 0; i < this.LongTraningSequenceLengthInSamples; ++i)
            {
                this.LongTraningSequenceFrequencyError.Add(values[counter++]);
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
        /// Gets length in microsecond
        /// </summary>
        public int LengthInMicroSeconds { get; private set; }

        /// <summary>
        /// Gets length in sample
        /// </summary>
        public int LengthInSamples { get; private set; }

        /// <summary>
        /// Gets samples per microsecond
        /// </summary>
        public int SamplesPerMicroSecond { get; private set; }

        /// <summary>
        /// Gets frequency offset
        /// </summary>
        public int FrequencyOffset { get; private set; }

        /// <summary>
        /// Gets short traning sequence offset in sample
        /// </summary>
        public int ShortTraningSequenceOffsetInSamples { get; private set; }

        /// <summary>
        /// Gets short traning sequence length in sample
        /// </summary>
        public int ShortTraningSequenceLengthInSamples { get; private set; }

        /// <summary>
        /// Gets short traning sequence frequency error
        /// </summary>
        public List<double> ShortTraningSequenceFrequencyError { get; private set; }

        /// <summary>
        /// Gets long traning sequence offset in sample
        /// </summary>
        public int LongTraningSequenceOffsetInSamples { get; private set; }

        /// <summary>
        /// Gets long traning sequence length in sample
        /// </summary>
        public int LongTraningSequenceLengthInSamples { get; private set; }

        /// <summary>
        /// Gets long traning sequence frequency error
        /// </summary>
        public List<double> LongTraningSequenceFrequencyError { get; private set; }
    }
}
