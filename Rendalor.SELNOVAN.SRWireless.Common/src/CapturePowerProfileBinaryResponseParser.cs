/*
 * Decodes a binary power profile during construction: a 32-bit point count, then that many 32-bit
 * floats, wrapped in CapturePowerProfileData and exposed through ParsedObject.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    internal class CapturePowerProfileBinaryResponseParser : BinaryResponseParser<float> {
        CapturePowerProfileData powerData;

        internal CapturePowerProfileBinaryResponseParser(byte[] response)
            : base(response) {
            ParseData();
        }

        public override object ParsedObject {
            get { return powerData; }
        }

        void ParseData() {
            // A negative count makes the array allocation throw OverflowException; zero yields an
            // empty profile.
            int numberOfPoints = GetNextInt32();
            float[] resultData = new float[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++) {
                resultData[i] = GetNextFloat32();
            }
            powerData = new CapturePowerProfileData(numberOfPoints, resultData);
        }
    }
}
