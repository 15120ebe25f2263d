using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Class to hold value and description of guard interval ltf size type
    /// </summary>
    public class Wlan80211beGiLtfSizeItem
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public Wlan80211beGiLtfSizeItem()
        {
            // The parameterless constructor defaults to GiLtfSize08x2, so a newly created item
            // always holds a valid value.
            GiLtfSize = enWlan80211beGiLtfSize.GiLtfSize08x2;
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="giLtfSize">guard interval ltf size type</param>
        public Wlan80211beGiLtfSizeItem(enWlan80211beGiLtfSize giLtfSize)
        {
            GiLtfSize = giLtfSize;
        }

        /// <summary>
        /// Returns the user friendly guard interval ltf size configuration string used by the user interface that show to user.
        /// </summary>
        public string DisplayName
        {
            // The text comes from the enum value's description, so a value without one decides
            // what the UI shows.
            get { return GiLtfSize.GetDescription(); }
        }

        /// <summary>
        /// Specify the guard interval ltf size type, such as GiLtfSize08x2
        /// </summary>
        public enWlan80211beGiLtfSize GiLtfSize 
        {
            get;
            set;
        }
    }
}
