#region Using Directives
using System.ComponentModel;
#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Class used to represent a Wlan 802.11be PPDU Format item.
    /// </summary>
    public class Wlan80211bePpduFormatItem
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Wlan80211bePpduFormatItem class.
        /// </summary>
        public Wlan80211bePpduFormatItem()
        {
            // Parameterless construction defaults to the MU format, so an item always holds a
            // format value.
            this.PpduFormat = enWlan80211bePpduFormat.PpduFormatMu;
        }

        /// <summary>
        /// Initializes a new instance of the Wlan80211bePpduFormatItem class.
        /// </summary>
        /// <param name="ppdu">
        /// The ppdu format.
        /// </param>
        public Wlan80211bePpduFormatItem(enWlan80211bePpduFormat ppdu)
        {
            PpduFormat = ppdu;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName
        {
            // Read from the enum description on each access for the combo's DisplayMemberPath; no
            // change is raised, so changing PpduFormat after binding does not refresh the shown
            // text.
            get { return PpduFormat.GetDescription(); }
        }

        /// <summary>
        /// Gets or sets the ppdu format.
        /// </summary>
        public enWlan80211bePpduFormat PpduFormat
        {
            get;
            set;
        }

        #endregion
    }
}
