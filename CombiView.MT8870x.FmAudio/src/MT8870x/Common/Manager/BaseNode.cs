/*
 * Registers applet tree nodes and opens their viewer panels, allowing only one open connection at
 * a time. GetViewer refuses to open while VisaMain reports a connection. Otherwise it stores the
 * instrument resource in the shared AppletConf and lets the subclass build the panel through
 * OnPanelCreate. The help pane shows whatever HelpText holds.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
    using Rendalor.SELNOVAN.Instrument;

    internal class BaseNode : AppletNode
    {
        public BaseNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, Guid.Parse(guid), description, parentAppletInfo, canBeLaunched)
        {
            // Starts empty; subclasses replace it in their constructors.
            this.HelpText = new StringBuilder();
        }

        public override IViewer GetViewer(Identity id)
        {
            // Only one viewer may hold the connection, so a second launch gets a message box and
            // no viewer.
            if (VisaMain.IsConnect)
            {
                MessageBox.Show("Other applet has already been started.", AppletConf.MbCaption,
                                     MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return null;
            }

            // Stored in shared static config before the panel is built, so panel code can read the
            // resource name.
            AppletConf.VisaSrcName = id.Resource;

            //ﾊﾟﾈﾙの生成
            return this.OnPanelCreate(id);
        }

        public override UserControl GetHelper(Identity instrument)
        {
            return new HelpPanel(this.HelpText.ToString())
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

        /// <summary>
        /// Every instrument identity is accepted.
        /// </summary>
        public override bool Validate(Identity instrument)
        {
            //ここに受け入れ条件を記載.　現状は基本的に条件なしで受け入れ
            return true;
        }

        public StringBuilder HelpText { get; set; }

        internal void Add(BaseNode cvManNode)
        {
            this.AddAppletPart(cvManNode);
        }

        /// <summary>
        /// Base nodes yield no viewer; subclasses override this to build their panel.
        /// </summary>
        protected virtual IViewer OnPanelCreate(Identity id)
        {
            return null;
        }
    }
}
