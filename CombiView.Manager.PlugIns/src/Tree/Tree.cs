/*
 * Builds the instrument tree: root nodes for instruments, child nodes under a given parent, and
 * applet nodes that recurse into each applet's sub-applets, so one call adds a whole applet
 * subtree with every node carrying the same instrument. Nodes wraps the live root list read-only.
 */
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Manager.Tree
{
    /// <summary>
    /// The tree built by Control.InstrumentTree for the Manager's tree view.
    /// </summary>
    public class Tree : ICombiViewTree
    {
        private Collection<Node> nodes = new Collection<Node>();

        public ReadOnlyCollection<Node> Nodes
        {
            get { return new ReadOnlyCollection<Node>(this.nodes); }
        }

        public Node Add(Identity instrument)
        {
            Node node = new Node(instrument);
            this.nodes.Add(node);
            return node;
        }

        public Node Add(Node parent, Identity instrument)
        {
            Node node = new Node(instrument);
            parent.Nodes.Add(node);
            return node;
        }

        public Node Add(Node parent, BaseAppletNode applet, Identity instrument)
        {
            Node node = new Node(applet, instrument);
            parent.Nodes.Add(node);
            foreach (BaseAppletNode part in applet.Applets)
            {
                // Recursion is as deep as the applets are nested; an applet without sub-applets
                // adds only its own node.
                this.Add(node, part, instrument);
            }

            return node;
        }
    }
}
