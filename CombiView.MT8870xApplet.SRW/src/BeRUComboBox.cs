/*
 * A combo box fixed to the Wlan80211beMUMcsIndex type by closing the generic EnumComboBox over it;
 * it adds no behaviour of its own.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.SRWireless.Common;

    public class BeRUComboBox : EnumComboBox<Wlan80211beMUMcsIndex>
    {
        public BeRUComboBox()
        {
        }
    }
}
