/*
 * Defines the Small Cell applet node. Its constructor builds the help text once. GetViewer opens a
 * viewer only while no VISA session is connected, and records the chosen instrument's resource
 * before building the panel. GetHelper shows the help text in a laid-out panel, and Validate
 * accepts every instrument.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Manager {
    /// <summary>
    /// Small Cellのアプレットメインクラスです。
    /// </summary>
    internal class BaseNode : AppletNode {
        /// <summary>
        /// Built once in the constructor and read again by GetHelper on every call.
        /// </summary>
        private StringBuilder helpText;
        public BaseNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true) :
            base(name, Guid.Parse(guid), description, parentAppletInfo, canBeLaunched) {
            helpText = new System.Text.StringBuilder("The Small Cell Applet provides tools for testing Small Cell wireless interfaces implementing the following standards (option-dependent):");
            helpText.AppendLine();
            helpText.AppendLine();
            helpText.AppendLine("WCDMA BS");
            helpText.AppendLine("LTE FDD DL");
        }
        /// <summary>
        /// Registers another node as a part of this applet through the base class.
        /// </summary>
        internal void Add(BaseNode cvManNode) {
            AddAppletPart(cvManNode);
        }
        /// <summary>
        /// アプレットを開始します。
        /// </summary>
        public override Rendalor.SELNOVAN.CombiView.Interfaces.IViewer GetViewer(Rendalor.SELNOVAN.Instrument.Identity id) {
            // Only one applet may hold the VISA connection at a time, so the user is told and null
            // is returned instead of a viewer.
            if (VisaMain.IsConnect) {
                MessageBox.Show("Other applet has already been started.", AppletConf.MbCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            // Recorded before PanelSelector.Create, which receives only the node info and
            // identity.
            AppletConf.VisaSrcName = id.Resource;    // session指定
            return PanelSelector.Create(AppletNodeBaseInfo, id);
        }
        /// <summary>
        /// Helpウィンドウに表示されるヘルプ情報を返します。
        /// </summary>
        public override UserControl GetHelper(Identity instrument) {
            // A new panel is built on each call; only the label's position, font, size and
            // alignment are set here.
            return new HelpPanel(helpText.ToString()) {
                // ユーザーコントロールの位置
                helpPanelLabel =
                {
                    Location = new System.Drawing.Point(14, 15),
                    Font     = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                    Size     = new System.Drawing.Size(411, 396),
                    TextAlign = System.Drawing.ContentAlignment.TopLeft,
                }
            };            
        }
        /// <summary>
        /// No check is made, so every instrument is accepted.
        /// </summary>
        public override bool Validate(Identity instrument) {
            return true;
        }
    }
}
