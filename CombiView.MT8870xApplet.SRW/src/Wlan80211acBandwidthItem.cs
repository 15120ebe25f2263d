using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Class to hold value and description of channel bandwidth type
    /// </summary>
    public class Wlan80211acBandwidthItem
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public Wlan80211acBandwidthItem()
        {
            // The parameterless constructor defaults to MHz20, so a newly created item always
            // holds a valid bandwidth.
            Bandwidth = Wlan80211acBW.MHz20;
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="bandwidth">channel bandwidth type</param>
        public Wlan80211acBandwidthItem(Wlan80211acBW bandwidth)
        {
            Bandwidth = bandwidth;
        }

        /// <summary>
        /// Returns the user friendly bandwidth configuration string used by the user interface that show to user.
        /// </summary>
        public string DisplayName
        {
            // The label is read from the enum description each time, so setting Bandwidth changes
            // what is displayed.
            get { return Bandwidth.GetDescription(); }
        }

        /// <summary>
        /// Specify the channel bandwidth type, such as MHz20, MHz40, MHz80, MHz80_80, MHz160
        /// </summary>
        public Wlan80211acBW Bandwidth 
        {
            get;
            set;
        }
    }
}
