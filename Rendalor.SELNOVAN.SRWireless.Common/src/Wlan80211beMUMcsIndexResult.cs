namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Represents values when querying for the 802.11be MU McsIndex result.
    /// </summary>
    [TypeConverter(typeof(Wlan80211beMUMcsIndexResultTypeConverter))]
    public class Wlan80211beMUMcsIndexResult
    {
        /// <summary>
        /// The array always holds exactly this many entries, whatever the input length.
        /// </summary>
        private const int NumberOfRUs = 148;

        /// <summary>
        /// Initializes a new instance of the Wlan80211beMUMcsIndexResult class.
        /// </summary>
        /// <param name="values">The result values</param>
        internal Wlan80211beMUMcsIndexResult(Wlan80211beMUMcsIndex[] values)
        {
            this.MUMcsIndex = new Wlan80211beMUMcsIndex[NumberOfRUs];
            // values must contain at least 148 elements, otherwise IndexOutOfRangeException is
            // thrown. Any elements beyond that are ignored.
            for (int i = 0; i < NumberOfRUs; ++i)
            {
                this.MUMcsIndex[i] = values[i];
            }
        }

        /// <summary>
        /// Gets MU MCS index.
        /// </summary>
        public Wlan80211beMUMcsIndex[] MUMcsIndex { get; private set; }
    }
}
