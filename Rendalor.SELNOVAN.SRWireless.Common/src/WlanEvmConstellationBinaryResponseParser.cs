namespace Rendalor.SELNOVAN.SRWireless.Common {
    internal class WlanEvmConstellationBinaryResponseParser : BinaryResponseParser<float> {
        WlanEvmConstellationBinary evmConstellation;

        internal WlanEvmConstellationBinaryResponseParser(byte[] response)
            : base(response) {
            ParseData();
        }

        public override object ParsedObject {
            get { return evmConstellation; }
        }

        void ParseData() {
            int index = GetNextInt32();
            int subJobIndex = GetNextInt32();
            // A negative count makes the array allocation throw OverflowException.
            int numConstellationPoints = GetNextInt32();
            float[] constellationIPhases = new float[numConstellationPoints];
            float[] constellationQPhases = new float[numConstellationPoints];
            // Points are interleaved, so two points are read as I0, Q0, I1, Q1.
            for (int i = 0; i < numConstellationPoints; i++) {
                constellationIPhases[i] = GetNextFloat32();
                constellationQPhases[i] = GetNextFloat32();
            }
            // The value -1 marks that the stream ended before a length was present.
            int constellationDataLength = -1;
            if (DataRemaining()) {
                constellationDataLength = GetNextInt32();
            }
            evmConstellation = new WlanEvmConstellationBinary(index, subJobIndex, numConstellationPoints, constellationIPhases, constellationQPhases, constellationDataLength);
        }
    }
}
