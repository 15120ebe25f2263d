namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Manager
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
    /// tree is an LR-WPAN group node holding the launchable IEEE802.15.4 node.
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
            string sAppName = String.Format("{0} ({1})", "LR-WPAN", GetDllVersion());
            BaseNode lrwpan = new BaseNode(sAppName, NodeGuidTable.LRWPAN, description, parentAppletInfo, false);
            this.AddAppletPart(lrwpan);

            // PanelSelector chooses the panel by this node name.
            lrwpan.Add(new BaseNode("IEEE802.15.4", NodeGuidTable.IEEE802_15_4, description, parentAppletInfo));
        }

        private string GetDllVersion()
        {
            return "Ver:" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
        }
        #endregion

        #region constant
        private static readonly string name = "IEEE802.15.4 Application Applet";
        private static readonly Guid identity = Guid.Parse("651DAE14-9FE6-4828-A6DF-20BAEB95CD04");
        private static readonly string description = "TX measurement for the IEEE802.15.4 application";
        private static readonly string partNumber = "MX880056A";
        private static readonly bool canBeLunched = false;
        #endregion
    }
}
