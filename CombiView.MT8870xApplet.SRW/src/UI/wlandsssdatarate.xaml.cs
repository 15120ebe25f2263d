/*
 * Enum combo box fixed to WlanDsssDataRate, giving markup a non-generic type to name.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	public class WlanDsssDataRateComboBox : EnumComboBox<WlanDsssDataRate>
	{
		public WlanDsssDataRateComboBox()
		{
		}
	}
}
