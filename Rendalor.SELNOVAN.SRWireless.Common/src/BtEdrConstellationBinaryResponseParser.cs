namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Handles the binary response for the Bluetooth EDR Constellation query.
    /// </summary>
    internal class BtEdrConstellationBinaryResponseParser : BinaryResponseParser<float>
    {
        /// <summary>
        /// The constellation
        /// </summary>
        private BtEdrConstellationBinary evmConstellation;

        /// <summary>
        /// Initializes a new instance of the <see cref="BtEdrConstellationBinaryResponseParser" /> class.
        /// </summary>
        /// <param name="response">The response.</param>
        internal BtEdrConstellationBinaryResponseParser(byte[] response)
            : base(response)
        {
            // Parsing runs in the constructor, so ParsedObject is ready once construction returns,
            // and a short response throws here.
            ParseData();
        }

        /// <summary>
        /// Gets the constellation
        /// </summary>
        /// <value>The constellation.</value>
        public override object ParsedObject
        {
            get
            {
                return evmConstellation;
            }
        }

        /// <summary>
        /// Parses the data.
        /// </summary>
        private void ParseData()
        {
            // Layout: three Int32 headers (segment, packet, point count), then one X,Y float pair
            // per point.
            int segmentIndex = GetNextInt32();
            int packetIndex = GetNextInt32();
            // The count comes from the response itself. A negative count throws when the arrays
            // are created, and zero gives empty arrays.
            int numberOfPoints = GetNextInt32();
            float[] pskConstellationX = new float[numberOfPoints];
            float[] pskConstellationY = new float[numberOfPoints];
            for (int index = 0; index < numberOfPoints; index++)
            {
                // X and Y are interleaved per point, so X must be read before Y. For 2 points the
                // order is X0,Y0,X1,Y1.
                pskConstellationX[index] = GetNextFloat32();
                pskConstellationY[index] = GetNextFloat32();
            }

            evmConstellation = new BtEdrConstellationBinary(segmentIndex, packetIndex, numberOfPoints, pskConstellationX, pskConstellationY);
        }
    }
}
