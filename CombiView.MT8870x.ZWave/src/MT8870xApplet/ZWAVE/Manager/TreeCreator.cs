/*
 * Registers the Z-Wave applet with the host by exporting it through MEF as an AppletEntryPoint,
 * passing a fixed name, GUID, part number, description and launch flag to the base. The
 * constructor records the assembly version and then builds the applet's tree: a top node labelled
 * with the DLL product version, holding one child node. SupportedInstruments reports a single
 * instrument identity built from AppletConf.IdnString. Initialize does no work and reports
 * success.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.Instrument;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Manager
{
    [Export(typeof(AppletEntryPoint))]
    internal class TreeCreator : AppletEntryPoint
    {
        private static readonly string name = "Z-Wave Application Applet";
        private static readonly Guid identity = Guid.Parse("64A5D90F-99C4-4278-A8FD-1A23FAE7A081");
        private static readonly string description = "TRX measurement for the Z-Wave application";
        private static readonly string partNumber = "MX880057A";
        private static readonly bool canBeLunched = false;

        /// <summary>
        /// Constructor.
        /// Applet cannot start without this constructor.
        /// </summary>
        public TreeCreator()
            : base(name, identity, partNumber, description, canBeLunched)
        {
            // Version comes from the assembly name, while the tree label uses the file's product
            // version from GetDllVersion, so the two can differ.
            this.Version = Assembly.GetAssembly(GetType()).GetName().Version;
            _CreateTree(base.AppletInfo);
        }

        public override ReadOnlyCollection<Identity> SupportedInstruments
        {
            get
            {
                // A new collection holding the one identity is built on each read.
                return new ReadOnlyCollection<Identity>(
                                new Collection<Identity>
                                {  
                                   Rendalor.SELNOVAN.Instrument.Identity.Create(AppletConf.IdnString),
                                });
            }
        }

        public override bool Initialize()
        {
            return true;
        }

        private void _CreateTree(AppletInformation parentAppletInfo)
        {

            String ChangeLog = " (" + GetDllVersion() + ")";

            // The top node carries the version suffix. For example, with product version 1.2.3 its
            // label is "Z-Wave (Ver:1.2.3)". Its last argument is false, while the child's is
            // true.
            var wifiMeas = new ZWAVENode("Z-Wave" + ChangeLog,
                                             "E577BAF4-1167-43C0-85FB-4EBE7C9089F7",
                                             description,
                                             parentAppletInfo,
                                             false);

            base.AddAppletPart(wifiMeas);

            // The child is a ZWaveNode, a different type from the ZWAVENode parent, and reuses the
            // same description and applet info.
            wifiMeas.Add(new ZWaveNode(
                                    "Z-Wave",
                                    "3A777AC4-46C9-4C0D-909A-C90E7EE62790",
                                    description,
                                    parentAppletInfo,true));

        }

        private String GetDllVersion()
        {
            System.Reflection.Assembly axThisAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            string locationpath = axThisAssembly.Location;
            // Reads the product version resource of the file the executing assembly was loaded
            // from.
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(axThisAssembly.Location);
            string buf = "";

            buf = "Ver:" + info.ProductVersion;

            return buf;
        }


    }
}
