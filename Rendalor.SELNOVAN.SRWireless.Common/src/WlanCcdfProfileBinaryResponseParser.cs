namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>This class parses the WLAN Ccdf profile binary response.</summary>
    /// <remarks>Creation Date: 20/10/2014</remarks>
    internal class WlanCcdfProfileBinaryResponseParser : BinaryResponseParser<float>
    {
        #region Fields
        
        private WlanCcdfProfileBinary ccdfProfile;

        #endregion
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="WlanCcdfProfileBinaryResponseParser"/> class.</summary>
        /// <param name="response">The response buffer.</param>
        /// <remarks>Creation Date: 20/10/2014</remarks>
        internal WlanCcdfProfileBinaryResponseParser(byte[] response)
            : base(response)
        {
            // The header holds only segment and packet, so the profile is created with the default
            // size before ParseArray reads the values.
            InitializeCcdfProfileWithIndexesAndSize();
            ParseArray(ccdfProfile, () =>
            {
                return GetNextFloat32();
            });
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the parsed object.</summary>
        /// <value>The parsed object.</value>
        /// <remarks>Creation Date: 20/10/2014</remarks>
        override public object ParsedObject
        {
            get
            {
                return ccdfProfile;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>Initializes the ccdf profile.</summary>
        /// <remarks>Creation Date: 20/10/2014</remarks>
        private void InitializeCcdfProfileWithIndexesAndSize()
        {
            // Read order is segment, then packet. Swapping the reads swaps the indexes.
            int segmentIndex = GetNextInt32();
            int packetIndex = GetNextInt32();
            this.ccdfProfile = new WlanCcdfProfileBinary(segmentIndex, packetIndex);
        }
        #endregion
    }
}
