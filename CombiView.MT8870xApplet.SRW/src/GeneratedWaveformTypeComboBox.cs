/*
 * A combo box listing the GeneratedWaveformType enum values.
 */
using Rendalor.SELNOVAN.CombiView.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class GeneratedWaveformTypeComboBox : EnumComboBox<GeneratedWaveformType>
    {
    }
}
