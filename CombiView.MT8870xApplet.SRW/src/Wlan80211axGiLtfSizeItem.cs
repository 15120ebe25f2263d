using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Wlan80211axGiLtfSizeItem
    /// </summary>
    public class Wlan80211axGiLtfSizeItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211axGiLtfSizeItem"/> class.
        /// Default constructor
        /// </summary>
        /// <remarks>
        /// Required to support <i>ToString()</i> in editor ComboBox. Do no remove.
        /// </remarks>
        public Wlan80211axGiLtfSizeItem()
        {
            // The default is GiLtfSize08x1, which a parameterless construction for the ComboBox
            // relies on.
            GiLtfSize = enWlan80211axGiLtfSize.GiLtfSize08x1;
        }

        /// <summary>
        /// Gi Ltf Size Value
        /// </summary>
        /// <param name="giLtfSize"></param>
        public Wlan80211axGiLtfSizeItem(enWlan80211axGiLtfSize giLtfSize)
        {
            // No check is made that giLtfSize is a defined enum value.
            GiLtfSize = giLtfSize;
        }

        /// <summary>
        /// Gets the name to show to the user
        /// </summary>
        public string DisplayName
        {
            get
            {
                // The label comes from the enum value's description, so changing that description
                // changes what the user sees.
                return GiLtfSize.GetDescription();
            }
        }

        /// <summary>
        /// Gets or sets the GI/LTF size value
        /// </summary>
        public enWlan80211axGiLtfSize GiLtfSize { get; set; }
    }
}
