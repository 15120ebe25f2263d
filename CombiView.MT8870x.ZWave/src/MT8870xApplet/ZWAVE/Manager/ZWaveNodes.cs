/*
 * Defines the two tree nodes of the Z-Wave applet, a group node and a launchable node under it.
 * Each node passes its arguments to BaseNode and sets its own help text. Only the launchable node
 * overrides OnPanelCreate, which hands its node information and the instrument identity to
 * PanelSelector.Create.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Manager
{
    using System.Text;

    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager;
    using Rendalor.SELNOVAN.Instrument;

    /// <summary>
    /// The Z-Wave group node of the tree; it opens no viewer itself.
    /// </summary>
    internal class ZWAVENode : BaseNode
    {
        public ZWAVENode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            this.HelpText = new StringBuilder("The Z-Wave Applet provides tools for testing Z-Wave wireless interfaces.");
        }
    }

    /// <summary>
    /// The launchable Z-Wave node; its viewer is chosen by PanelSelector.
    /// </summary>
    internal class ZWaveNode : BaseNode
    {
        public ZWaveNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            this.HelpText = new StringBuilder("Double-click this node to launch the viewer for testing Z-Wave.");
        }

        /// <summary>
        /// PanelSelector.Create returns null after a licence failure, after another error once the
        /// licence check has run, or for a node name other than "Z-Wave", so this method can return
        /// null.
        /// </summary>
        protected override IViewer OnPanelCreate(Identity id)
        {
            return PanelSelector.Create(this.AppletNodeBaseInfo, id);
        }
    }
}
