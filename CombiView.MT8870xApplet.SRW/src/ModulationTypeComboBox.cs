/*
 * A combo box listing the VsgModulationType enum values.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class ModulationTypeComboBox : EnumComboBox<Rendalor.SELNOVAN.SRWireless.Common.VsgModulationType>
    {
    }
}
