namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Manager
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Reflection;

    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
    using Rendalor.SELNOVAN.Instrument;

    /// <summary>
    /// Exported through MEF so the host finds this entry point without a direct reference. The
    /// tree is a Small Cell group node holding the launchable WCDMA BS and LTE FDD DL nodes.
    /// </summary>
    [Export(typeof(AppletEntryPoint))]
    internal class TreeCreator : AppletEntryPoint
    {
        public TreeCreator() : base(name, identity, partNumber, description, canBeLunched)
        {
            this.Version = Assembly.GetAssembly(this.GetType()).GetName().Version;

            this._CreateTree(this.AppletInfo);
        }

        public override ReadOnlyCollection<Identity> SupportedInstruments
        {
            get
            {
                return new ReadOnlyCollection<Identity>(new Collection<Identity>
                        {Rendalor.SELNOVAN.Instrument.Identity.Create(AppletConf.IdnString)});
            }
        }

        public override bool Initialize()
        {
            return true;
        }

        #region private
        private void _CreateTree(AppletInformation parentAppletInfo)
        {
            // The node name carries the file product version, as the sibling applets do.
            string sAppName = String.Format("{0} ({1})", "Small Cell", GetDllVersion());
            BaseNode smallCell = new BaseNode(sAppName, NodeGuidTable.SmallCell, description, parentAppletInfo, false);
            this.AddAppletPart(smallCell);

            // PanelSelector chooses the panel by these node names.
            smallCell.Add(new BaseNode(PanelSelector.NodeNameWcdmaBs, NodeGuidTable.WcdmaBs, description, parentAppletInfo));
            smallCell.Add(new BaseNode(PanelSelector.NodeNameLte, NodeGuidTable.Lte, description, parentAppletInfo));
        }

        private string GetDllVersion()
        {
            return "Ver:" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
        }
        #endregion

        #region constant
        private static readonly string name = "Small Cell Application Applet";
        private static readonly Guid identity = Guid.Parse("E8044214-162A-418D-98A6-2AC6D520C3C5");
        private static readonly string description = "TX measurement for the Small Cell application";
        private static readonly string partNumber = "MX880052A";
        private static readonly bool canBeLunched = false;
        #endregion
    }
}
