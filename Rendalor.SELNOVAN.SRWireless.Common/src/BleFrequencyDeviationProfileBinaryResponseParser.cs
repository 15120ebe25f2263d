/*
 * Decodes a binary BLE frequency deviation profile response in a single pass inside the
 * constructor, so ParsedObject holds the finished BleFrequencyDeviationProfileBinary as soon as
 * construction returns. InitializeProfile reads a six-field header, then numberOfSamples float
 * samples, then ten Int32 result fields. Reordering any read shifts every later value, because
 * each read advances the base parser's shared offset.
 */
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    class BleFrequencyDeviationProfileBinaryResponseParser : BinaryResponseParser<float>
    {
        private BleFrequencyDeviationProfileBinary bleFrequencyDeviationProfile;

        /// <summary>
        /// Initilaizes the feature with the given values.
        /// </summary>
        /// <param name="response"></param>
        internal BleFrequencyDeviationProfileBinaryResponseParser(byte[] response)
              : base(response)
        {

            InitializeProfile();
        }

        /// <summary>
        /// returns the object after profile constructions
        /// </summary>
        public override object ParsedObject
        {
            get { return bleFrequencyDeviationProfile; }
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
            // The samples are buffered here because the profile object can only be built once the
            // ten Int32 fields that follow them have been read. With 100 samples the whole
            // response is 24 + 400 + 40 = 464 bytes.
            List<float> profile = new List<float>();
            for (int i = 0; i < numberOfSamples; ++i)
            {
                profile.Add(this.GetNextFloat32());
            }

            int rangeTest1LimitCheck = this.GetNextInt32();
            int rangeTest2LimitCheck = this.GetNextInt32();
            int deltaTest1LimitCheck = this.GetNextInt32();
            int deltaTest2LimitCheck = this.GetNextInt32();
            int payloadRangeLimitCheck = this.GetNextInt32();
            int payloadDeltaLimitCheck = this.GetNextInt32();
            int averageLimitCheck = this.GetNextInt32();

            int overallEvaluation = this.GetNextInt32();

            int allPacketEvaluation = this.GetNextInt32();
            int cteEvaluation = this.GetNextInt32();

            this.bleFrequencyDeviationProfile = new BleFrequencyDeviationProfileBinary(segmentIndex, packetIndex, sampleRate, searchWindowTime,
                numberOfSamples, numberOfMeasurements, rangeTest1LimitCheck, rangeTest2LimitCheck, deltaTest1LimitCheck, deltaTest2LimitCheck,
                payloadRangeLimitCheck, payloadDeltaLimitCheck, averageLimitCheck, overallEvaluation, allPacketEvaluation, cteEvaluation);
            // Copies the buffered samples into the profile through its indexer. A zero or negative
            // count copies nothing.
            for (int i = 0; i < numberOfSamples; ++i)
            {
                this.bleFrequencyDeviationProfile[i] = profile[i];
            }
        }
    }
}
