using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Manager.Tree
{
    /// <summary>
    /// The instruments, their modules and the applets that run on them, as the Manager's tree shows them.
    /// </summary>
    public interface ICombiViewTree
    {
        /// <summary>
        /// Gets the root nodes, one for each instrument.
        /// </summary>
        ReadOnlyCollection<Node> Nodes { get; }

        /// <summary>
        /// Adds a root node for <paramref name="instrument"/>.
        /// </summary>
        Node Add(Identity instrument);

        /// <summary>
        /// Adds a node for the module <paramref name="instrument"/> under <paramref name="parent"/>.
        /// </summary>
        Node Add(Node parent, Identity instrument);

        /// <summary>
        /// Adds a node for <paramref name="applet"/>, and below it its parts, under <paramref name="parent"/>; they run on <paramref name="instrument"/>.
        /// </summary>
        Node Add(Node parent, BaseAppletNode applet, Identity instrument);
    }
}
