/*
 * Closes the generic EnumComboBox over WirelessStandard, giving a non-generic combo box type whose
 * choices come from that enum.
 */
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class StandardComboBox : EnumComboBox<WirelessStandard>
    {
    }
}
