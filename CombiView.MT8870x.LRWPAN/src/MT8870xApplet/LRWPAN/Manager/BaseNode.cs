/*
 * Provides a node in the applet tree for an IEEE 802.15.4 applet. Each instance builds a fixed
 * help text once and shows it in a styled help panel. GetViewer opens the applet view only when no
 * VISA connection is active. Before creating that view, it stores the instrument's resource in the
 * shared AppletConf.VisaSrcName.
 */
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.Instrument;
using System;
using System.Text;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Manager
{
    class BaseNode : AppletNode
    {
        /// <summary>
        /// Built once in the constructor and read on every GetHelper call.
        /// </summary>
        private StringBuilder helpText;

        public BaseNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, new Guid(guid), description, parentAppletInfo, canBeLaunched)
        {
            helpText = new StringBuilder("The IEEE802.15.4 Applet provides tools for testing IEEE802.15.4 wireless interfaces implementing the following standards (option-dependent):");
            // The first AppendLine ends the intro sentence and the second leaves a blank line
            // before the list of standards.
            helpText.AppendLine();
            helpText.AppendLine();
            helpText.AppendLine("IEEE802.15.4");
        }

        internal void Add(BaseNode cvManNode)
        {
            base.AddAppletPart(cvManNode);
        }

        //  引数のInstrumentを用いてアプレット画面のViewに差し替える
        public override IViewer GetViewer(Identity id)
        {
            // VisaMain.IsConnect is static shared state: while any connection is open, null is
            // returned and VisaSrcName keeps its current value.
            if (VisaMain.IsConnect)
            {
                MessageBox.Show("Other applet has already been started.", AppletConf.MbCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            AppletConf.VisaSrcName = id.Resource;
            return PanelSelector.Create(this.AppletNodeBaseInfo, id);
        }

        //  引数のInstrumentを用いてヘルプ画面に差し替える
        public override UserControl GetHelper(Identity instrument)
        {
            // The nested initializer sets properties on the panel's existing helpPanelLabel
            // instead of assigning a new label.
            return new HelpPanel(helpText.ToString())
            {
                helpPanelLabel = 
                {
                    Location = new System.Drawing.Point(14, 15),
                    Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                    Size = new System.Drawing.Size(411, 396),
                    TextAlign = System.Drawing.ContentAlignment.TopLeft
                }
            };
        }

        public override bool Validate(Identity instrument)
        {
            // Accepts every instrument identity.
            return true;
        }
    }
}
