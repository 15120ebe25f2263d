/*
 * Base applet tree node that opens an instrument viewer only when no other applet holds the VISA
 * connection. It records the selected VISA resource for later use and leaves building the actual
 * viewer to subclasses through OnPanelCreate. It also supplies a fixed-layout help panel filled
 * from the HelpText buffer, and lets a node attach child nodes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager
{
    class BaseNode : AppletNode
    {
        /// <summary>
        /// Guid.Parse throws FormatException when guid is not a valid GUID string. HelpText starts
        /// empty, so GetHelper can build its panel even when no help text was added.
        /// </summary>
        public BaseNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, Guid.Parse(guid), description, parentAppletInfo, canBeLaunched)
        {
            // constructor
            HelpText = new StringBuilder();
        }

        public override IViewer GetViewer(Identity id)
        {
            if (VisaMain.IsConnect == true)    // If there is other applet started, can't launch applet.
            {
                MessageBox.Show("Other applet has already been started.", AppletConf.MbCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            // The resource is stored before OnPanelCreate runs, so it is already set while the
            // subclass builds its viewer.
            AppletConf.VisaSrcName = id.Resource;
            return OnPanelCreate(id);
        }

        public override UserControl GetHelper(Identity instrument)
        {
            HelpPanel panel = new HelpPanel(HelpText.ToString());
            panel.helpPanelLabel.Location = new System.Drawing.Point(14, 15);
            panel.helpPanelLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panel.helpPanelLabel.Size = new System.Drawing.Size(411, 396);
            panel.helpPanelLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            return panel;
        }

        public override bool Validate(Identity instrument)
        {
            return true;
        }

        public StringBuilder HelpText
        {
            get;
            set;
        }

        internal void Add(BaseNode cvManNode)
        {
            AddAppletPart(cvManNode);
        }

        /// <summary>
        /// The default returns null, so a node that does not override it yields no viewer even when
        /// no other applet is running.
        /// </summary>
        virtual protected IViewer OnPanelCreate(Identity id) { return null; }
    }
}
