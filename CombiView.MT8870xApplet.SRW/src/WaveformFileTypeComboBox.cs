/*
 * A combo box over the WaveformFileType values that adds nothing to EnumComboBox.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class WaveformFileTypeComboBox : EnumComboBox<WaveformFileType>
    {
        public WaveformFileTypeComboBox() { }
    }
}
