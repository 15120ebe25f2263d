/*
 * Tree node for the FM/Audio viewer. It supplies the help text shown by BaseNode and builds its
 * panel through PanelSelector, passing the node's base info and the instrument identity.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Manager
{
    using System.Text;

    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio;
    using Rendalor.SELNOVAN.Instrument;

    internal class FmAudioNode : BaseNode
    {
        public FmAudioNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the empty help text from BaseNode, so this text is what GetHelper displays.
            this.HelpText = new StringBuilder("Double-click this node to lauch the viewer for testing FM and Audio.");
        }

        protected override IViewer OnPanelCreate(Identity id)
        {
            return PanelSelector.Create(this.AppletNodeBaseInfo, id);
        }
    }
}
