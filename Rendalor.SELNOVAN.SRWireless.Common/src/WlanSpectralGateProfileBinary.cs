namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the spectral gate profile
    /// </summary>
    public class WlanSpectralGateProfileBinary : IndexedEnumerable<float>
    {
        #region Constructors
        /// <summary>
        /// The point count sizes the base collection before the points are filled in.
        /// </summary>
        internal WlanSpectralGateProfileBinary(int numberOfPoints, float bandwidth)
            : base(numberOfPoints)
        {
            Bandwidth = bandwidth;
        }
        #endregion

        #region Properties


        /// <summary>
        ///  Gets the bandwidth
        /// </summary>
        public double Bandwidth { get; private set; }
        #endregion

    }
}
