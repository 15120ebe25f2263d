/*
 * Enum combo box fixed to SegmentTrigger, giving markup a non-generic type to name.
 */
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class TriggerComboBox : EnumComboBox<SegmentTrigger>
    {
		public TriggerComboBox()
        {
        }
    }
}
