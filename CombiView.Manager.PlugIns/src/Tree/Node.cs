using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Manager.Tree
{
    /// <summary>
    /// A node of the Manager's tree: an instrument (an Identity) or an applet node.
    /// </summary>
    public class Node : TreeNode
    {
        internal Node(Identity instrument)
            : this(instrument, string.Format("{0} {1} ({2})", instrument.Company, instrument.Model, instrument.Serial), null)
        {
        }

        internal Node(BaseAppletNode applet, Identity parentInstrument)
            : this(applet, applet.Name, parentInstrument)
        {
        }

        private Node(object item, string text, Identity parentInstrument)
            : base(text)
        {
            this.Item = item;
            this.ParentInstrument = parentInstrument;
        }

        /// <summary>
        /// Gets the instrument Identity or the applet node this node shows.
        /// </summary>
        public object Item { get; private set; }

        /// <summary>
        /// Gets the instrument an applet node runs on; null for an instrument node.
        /// </summary>
        public Identity ParentInstrument { get; private set; }
    }
}
