/*
 * Applet tree node that refuses to open a viewer while VisaMain reports a connection. Otherwise it
 * records the instrument resource in AppletConf and leaves panel creation to OnPanelCreate, which
 * derived nodes override. It also builds a help panel from the HelpText builder and attaches child
 * nodes through Add.
 */
using System;
using System.Drawing;
using System.Text;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager
{
    internal class BaseNode : AppletNode
    {
        public BaseNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, Guid.Parse(guid), description, parentAppletInfo, canBeLaunched)
        {
            HelpText = new StringBuilder();
        }

        /// <summary>
        /// On an active connection it shows a message box and returns null. Otherwise VisaSrcName
        /// is set before OnPanelCreate runs, so the resource is already stored when the panel is
        /// built.
        /// </summary>
        public override IViewer GetViewer(Identity id)
        {
            if (VisaMain.IsConnect)
            {
                System.Windows.Forms.MessageBox.Show("Other applet has already been started.", AppletConf.MbCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }

            AppletConf.VisaSrcName = id.Resource;
            return this.OnPanelCreate(id);
        }

        /// <summary>
        /// HelpText starts as an empty builder from the constructor, and whatever it holds at call
        /// time becomes the panel text. The label gets a fixed position, size and font.
        /// </summary>
        public override System.Windows.Forms.UserControl GetHelper(Identity instrument)
        {
            return new HelpPanel(HelpText.ToString())
            {
                helpPanelLabel = { Location = new Point(14, 15), Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))), Size = new Size(411, 396), TextAlign = ContentAlignment.TopLeft }
            };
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
            this.AddAppletPart(cvManNode);
        }

        /// <summary>
        /// The base version returns null, which GetViewer passes straight back to its caller.
        /// </summary>
        protected virtual IViewer OnPanelCreate(Identity id)
        {
            return null;
        }
    }
}
