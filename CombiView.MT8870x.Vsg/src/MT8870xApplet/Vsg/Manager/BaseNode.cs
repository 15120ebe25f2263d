using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Manager
{
    /// <summary>
    /// Base node for applet tree structure.
    /// </summary>
    internal class BaseNode : AppletNode
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Display name for applet.</param>
        /// <param name="guid">Unique ID.</param>
        /// <param name="description">Description of the Applet.</param>
        /// <param name="parentAppletInfo">Information about the parent applet.</param>
        /// <param name="canBeLaunched">Determines if this node can be launched on its own.</param>
        public BaseNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, Guid.Parse(guid), description, parentAppletInfo, canBeLaunched)
        {
        }

        /// <summary>
        /// Add Package for VSA panel .
        /// </summary>
        internal void Add(BaseNode cvManNode)
        {
            AddAppletPart(cvManNode);
        }

        /// <summary>
        /// Get viewer method. Contains which UI viewer and analysis settings panels will be populated.
        /// </summary>
        /// <param name="id">Instrument Identity for instrument selection.</param>
        /// <returns>IViewer represents the UI to use for this applet node.</returns>
        public override IViewer GetViewer(Identity id)
        {
            // Only one applet may hold the VISA connection; a second launch is refused and returns
            // no viewer.
            if (VisaMain.IsConnect)
            {
                // The verbatim string literals keep the text exactly as written.
                MessageBox.Show(@"Other applet has already been started.", @"CombiView", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            // Stored before the panel is created because the panel constructor reads this value.
            AppletConf.VisaSrcName = id.Resource;
            return PanelSelector.Create(AppletNodeBaseInfo, id);
        }

        /// <summary>
        /// Get helper method. For now, this will return a generic grey board HelpPanel.
        /// </summary>
        /// <param name="instrument">Instrument Identity for instrument selection.</param>
        /// <returns><c>MT8870x.Common.UI.HelpPanel</c></returns>
        public override UserControl GetHelper(Identity instrument)
        {
            // The node name shows on its first line and "Help" on the next.
            return new HelpPanel(Name + Environment.NewLine + "Help");
        }

        /// <summary>
        /// Validate Method. Not currently used.
        /// </summary>
        /// <param name="instrument">Instrument Identity for instrument selection.</param>
        /// <returns>return bool.</returns>
        public override bool Validate(Identity instrument)
        {
            // Always accepts the instrument, so the check never blocks launching.
            return true;
        }
    }
}
