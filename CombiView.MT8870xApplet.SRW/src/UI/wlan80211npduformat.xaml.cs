/*
 * Enum combo box fixed to Wlan80211nPpduFormat, giving markup a non-generic type to name.
 */
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	public class Wlan80211nPpduFormatComboBox : EnumComboBox<Wlan80211nPpduFormat>
	{
		public Wlan80211nPpduFormatComboBox()
		{
		}
	}
}
