/*
 * Closes the generic EnumComboBox over WlanOfdmAutoId20MHzStandardOverride as a non-generic type,
 * adding no behavior.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class StandardOverrideComboBox : EnumComboBox<WlanOfdmAutoId20MHzStandardOverride>
    {
        public StandardOverrideComboBox() : base()
        {
        }
    }
}
