namespace Rendalor.SELNOVAN.SRWireless.Common
{

    /// <summary>
    /// The structure of the CCDF profile data
    /// </summary>
    public class WlanCcdfGateProfileBinary : IndexedEnumerable<float>
    {
        /// <summary>
        /// Initializes a new instance of the WlanCcdfGateProfileBinary class
        /// </summary>
        /// <param name="numberOfPoints">The number of points</param>
        internal WlanCcdfGateProfileBinary(int numberOfPoints)
            : base(numberOfPoints)
        {
        }
    }
}
