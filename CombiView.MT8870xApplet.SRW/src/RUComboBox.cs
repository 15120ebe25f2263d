using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    ///  ComboBox's for the RU Manual Settings
    /// </summary>
    public class RUComboBox : EnumComboBox<Wlan80211axMUMcsIndex>
    {
    }
}
