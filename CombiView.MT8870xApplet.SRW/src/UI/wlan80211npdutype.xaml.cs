/*
 * Enum combo box fixed to Wlan80211nPpduType, so markup gets a non-generic type it can name.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class Wlan80211nPpduTypeComboBox : EnumComboBox<Wlan80211nPpduType>
    {
        public Wlan80211nPpduTypeComboBox()
        {
        }
    }
}
