/*
 * Enum combo box fixed to Wlan80211nMcsIndex, giving markup a non-generic type to name.
 */
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	public class Wlan80211nMcsIndexComboBox : EnumComboBox<Wlan80211nMcsIndex>
	{
		public Wlan80211nMcsIndexComboBox()
		{
		}
	}
}
