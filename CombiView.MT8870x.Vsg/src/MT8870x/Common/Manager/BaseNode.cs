/*
 * Base applet node that opens its viewer only when no VISA session is connected, and supplies a
 * help pane built from collected text. GetViewer stores the chosen instrument resource in
 * AppletConf.VisaSrcName and then asks the OnPanelCreate hook for the viewer, so a subclass can
 * rely on that setting being in place. Subclasses fill HelpText, and GetHelper turns its current
 * contents into a new HelpPanel on each call. Child nodes are attached through Add.
 */
using System;
using System.Text;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.Instrument;
using System.Windows.Forms;
using System.Drawing;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager
{
    internal class BaseNode : AppletNode
    {
        #region Constructor
        /// <summary>
        /// Guid.Parse throws a FormatException when guid is not a valid GUID string, so a malformed
        /// identifier stops the node from being built.
        /// </summary>
        public BaseNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, Guid.Parse(guid), description, parentAppletInfo, canBeLaunched)
        {
            // Starts empty, so a node whose subclass adds no text gets a help panel with no text.
            this.HelpText = new StringBuilder();
        }

        #endregion

        #region Public Property
        public StringBuilder HelpText { get; set; } //ヘルプ文字列用格納用ストリームビルダー

        #endregion

        #region Public Method

        public override IViewer GetViewer(Identity id)
        {
            // A live connection means another applet already holds the instrument, so the user
            // sees an information box and no viewer is returned.
            if (VisaMain.IsConnect)
            {
                MessageBox.Show("Other applet has already been started.", AppletConf.MbCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            // Set before OnPanelCreate so the panel it builds works with the resource picked for
            // this launch.
            AppletConf.VisaSrcName = id.Resource;
            return OnPanelCreate(id);
        }

        /// <summary>
        /// ヘルプペインコントロールを生成します。
        /// </summary>
        /// <param name="instrument">インスツルメントID</param>
        public override UserControl GetHelper(Identity instrument)
        {
            HelpPanel UIHelpPanel = new HelpPanel(this.HelpText.ToString())
            {
                helpPanelLabel =
                {
                    Location = new System.Drawing.Point(14, 15),
                    Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0),
                    Size = new System.Drawing.Size(411, 396),
                    TextAlign = System.Drawing.ContentAlignment.TopLeft
                }
            };

            return UIHelpPanel;
        }

        public override bool Validate(Identity instrument)
        {
            // Every instrument identity is accepted, with no checks.
            return true;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Item setting
        /// </summary>
        internal void Add(BaseNode cvManNode)
        {
            AddAppletPart(cvManNode);
        }

        /// <summary>
        /// Return Applet
        /// </summary>
        protected virtual IViewer OnPanelCreate(Identity id)
        {
            // The base hook yields no viewer; a subclass must override it to show a panel.
            return null;
        }

        #endregion

    }
}
