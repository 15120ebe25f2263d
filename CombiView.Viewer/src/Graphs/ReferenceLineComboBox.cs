/*
 * A combo box for GraphReferenceLinePosition values that adds nothing to the generic EnumComboBox.
 */
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    public class ReferenceLineComboBox : EnumComboBox<GraphReferenceLinePosition>
    {
        public ReferenceLineComboBox()
            : base()
        {
        }
    }
}
