namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Binary parse for the <see cref="WlanPowerProfileBinary"/> class.
    /// </summary>
    internal class WlanPowerProfileBinaryResponseParser : BinaryResponseParser<float>
    {
        private WlanPowerProfileBinary wlanProfile;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="response"></param>
        internal WlanPowerProfileBinaryResponseParser(byte[] response) : base(response)
        {
            // set the indexes, size of array, and bandwidth
            InitializeProfileWithIndexesAndSize();

            ParseArray(wlanProfile, () => GetNextFloat32());
        }

        #region Properties
        /// <summary>
        /// Gets the object that was parsed from the binary response.
        /// </summary>
        public override object ParsedObject
        {
            get
            {
                return wlanProfile;
            }
        }
        #endregion

        #region Private Methods
        private void InitializeProfileWithIndexesAndSize()
        {
            // The header order is fixed: packet, segment, bandwidth, sampling interval, then point
            // count. Reordering these reads misreads every field.
            int packetNum = GetNextInt32();
            int segmentNum = GetNextInt32();
            double bandwidth = GetNextFloat32();
            double samplingInterval = GetNextFloat32();
            int numOfPoints = GetNextInt32();
             
            wlanProfile = new WlanPowerProfileBinary(packetNum, segmentNum, bandwidth, samplingInterval, numOfPoints);
        }
        #endregion
    }
}
