namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>This class parses the BT spectral profile binary response.</summary>
    /// <remarks>Creation Date: 26/09/2016</remarks>
    internal class BtSpectralProfileBinaryResponseParser : BinaryResponseParser<float>
    {
        #region Fields

        private BtSpectralProfileBinary spectralProfile;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="BtSpectralProfileBinaryResponseParser"/> class.</summary>
        /// <param name="response">The response buffer.</param>
        /// <remarks>Creation Date: 26/09/2016</remarks>
        internal BtSpectralProfileBinaryResponseParser(byte[] response)
            : base(response)
        {
            // The header must be read first, because it advances the read position and supplies
            // the point count that sizes the profile before ParseArray fills it.
            this.InitializeProfileWithIndexesAndSize();
            ParseArray(spectralProfile, () =>
            {
                return GetNextFloat32();
            });
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the parsed object.</summary>
        /// <value>The parsed object.</value>
        /// <remarks>Creation Date: 26/09/2016</remarks>
        override public object ParsedObject
        {
            get
            {
                // Returns the profile built in the constructor. It is never rebuilt.
                return spectralProfile;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>Initializes the spectral profile.</summary>
        /// <remarks>Creation Date: 26/09/2016</remarks>
        private void InitializeProfileWithIndexesAndSize()
        {
            // Header order is int segment, int packet, float bandwidth, int point count.
            // Reordering these reads shifts every later value.
            int segmentIndex = GetNextInt32();
            int packetIndex = GetNextInt32();
            float bandwidth = GetNextFloat32();
            int numberOfPoints = GetNextInt32();
            this.spectralProfile = new BtSpectralProfileBinary(segmentIndex, packetIndex, numberOfPoints, bandwidth);
        }

        #endregion
    }
}
