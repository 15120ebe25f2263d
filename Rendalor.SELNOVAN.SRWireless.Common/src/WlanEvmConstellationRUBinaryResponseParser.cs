namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>This class parses the WLAN EVM constellation RU binary response.</summary>
    /// <remarks>Creation Date: 05/05/2013</remarks>
    internal class WlanEvmConstellationRUBinaryResponseParser : BinaryResponseParser<float>
    {
        #region Fields

        private WlanOfdmIqConstellationRUResult evmConstellationRU;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="WlanEvmConstellationRUBinaryResponseParser"/> class.</summary>
        /// <param name="response">The response buffer.</param>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        internal WlanEvmConstellationRUBinaryResponseParser(byte[] response)
            : base(response)
        {
            this.ParseData();
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the parsed object.</summary>
        /// <value>The parsed object.</value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        override public object ParsedObject
        {
            get
            {
                return this.evmConstellationRU;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>Parses the data.</summary>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        private void ParseData()
        {
            // The header is three ints: segment, packet and constellation point count.
            int segmentIndex = this.GetNextInt32();
            int packetIndex = this.GetNextInt32();
            int numConstPoints = this.GetNextInt32();
            // A negative count throws OverflowException when the arrays are allocated.
            float[] inphaseConstPoints = new float[numConstPoints];
            float[] quadratureConstPoints = new float[numConstPoints];
            for (int i = 0; i < numConstPoints; i++)
            {
                // Points arrive interleaved as I,Q pairs, so the two reads must stay in this
                // order.
                inphaseConstPoints[i] = this.GetNextFloat32();
                quadratureConstPoints[i] = this.GetNextFloat32();
            }
            // The RUID is optional
            int ruid = -1;
            // A trailing int after the points is taken as the RUID. The value stays -1 when no
            // data remains.
            if (this.DataRemaining())
            {
                ruid = this.GetNextInt32();
            }
            // Store for later use...
            evmConstellationRU = new WlanOfdmIqConstellationRUResult(segmentIndex, packetIndex, numConstPoints, inphaseConstPoints, quadratureConstPoints, ruid);
        }

        #endregion
    }
}
