/*
 * Decodes a binary Bluetooth frequency deviation profile response into a
 * BtFrequencyDeviationProfileBinary. The converter class adds no code of its own; all its behavior
 * comes from its base, which is given the parser type. The parser does all its work in the
 * constructor. InitializeProfile reads a six-field header, the sample floats, then thirteen Int32
 * result fields, in the byte order of the response, because each GetNext call advances the shared
 * offset. ParsedObject then returns the built profile.
 */
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for the BT frequency deviation profile binary response.</summary>
    internal class BtFrequencyDeviationProfileBinaryTypeConverter : BinaryResponseTypeConverter<BtFrequencyDeviationProfileBinaryResponseParser>
    {
        public BtFrequencyDeviationProfileBinaryTypeConverter()
        {
        }
    }

    class BtFrequencyDeviationProfileBinaryResponseParser : BinaryResponseParser<float>
    {
        private BtFrequencyDeviationProfileBinary btFrequencyDeviationProfile;

        /// <summary>
        /// Initilaizes the feature with the given values.
        /// </summary>
        /// <param name="response"></param>
        internal BtFrequencyDeviationProfileBinaryResponseParser(byte[] response)
              : base(response)
        {

            InitializeProfile();
        }

        /// <summary>
        /// returns the object after profile constructions
        /// </summary>
        public override object ParsedObject
        {
            get { return btFrequencyDeviationProfile; }
        }
       
        private void InitializeProfile()
        {
            // The header is segment, packet, two Float32 values widened to double, the sample
            // count and the measurement count: 24 bytes in all.
            int segmentIndex = this.GetNextInt32();
            int packetIndex = this.GetNextInt32();
            double sampleRate = this.GetNextFloat32();
            double searchWindowTime = this.GetNextFloat32();
            int numberOfSamples = this.GetNextInt32();

            int numberOfMeasurements = this.GetNextInt32();
            // The samples are buffered because the profile can only be constructed after the
            // trailing Int32 fields are read. With 100 samples the response is 24 + 400 + 52 = 476
            // bytes.
            List<float> profile = new List<float>();
            for (int i = 0; i < numberOfSamples; ++i)
            {
                profile.Add(this.GetNextFloat32());
            }

            // Thirteen Int32 fields follow the samples: seven limit checks, two evaluations and
            // four additional checks. Swapping any two reads shifts every later value.
            int rangeTest1LimitCheck = this.GetNextInt32();
            int rangeTest2LimitCheck = this.GetNextInt32();
            int deltaTest1LimitCheck = this.GetNextInt32();
            int deltaTest2LimitCheck = this.GetNextInt32();
            int payloadRangeLimitCheck = this.GetNextInt32();
            int payloadDeltaLimitCheck = this.GetNextInt32();
            int averageLimitCheck = this.GetNextInt32();
            int overallEvaluation = this.GetNextInt32();
            int allPacketEvaluation = this.GetNextInt32();
            int additionalLimitCheck1 = this.GetNextInt32();
            int additionalLimitCheck2 = this.GetNextInt32();
            int additionalLimitCheck3 = this.GetNextInt32();
            int additionalLimitCheck4 = this.GetNextInt32();

            // The arguments go in the order they were read. The sample values are not part of this
            // call and are copied in afterwards.
            this.btFrequencyDeviationProfile = 
                new BtFrequencyDeviationProfileBinary(
                segmentIndex,
                packetIndex,
                sampleRate,
                searchWindowTime,
                numberOfSamples,
                numberOfMeasurements,
                rangeTest1LimitCheck,
                rangeTest2LimitCheck,
                deltaTest1LimitCheck,
                deltaTest2LimitCheck,
                payloadRangeLimitCheck,
                payloadDeltaLimitCheck,
                averageLimitCheck,
                overallEvaluation,
                allPacketEvaluation,
                additionalLimitCheck1,
                additionalLimitCheck2,
                additionalLimitCheck3,
                additionalLimitCheck4);
            // Fills the profile through its indexer from the buffered list. A zero or negative
            // count copies nothing.
            for (int i = 0; i < numberOfSamples; ++i)
            {
                this.btFrequencyDeviationProfile[i] = profile[i];
            }
        }  
    }
}
