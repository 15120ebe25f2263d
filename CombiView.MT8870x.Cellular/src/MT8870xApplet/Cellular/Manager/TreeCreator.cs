/*
 * Registers the Cellular applet with MEF as an AppletEntryPoint and builds its node tree when it
 * is constructed. The base class receives the static name, identity, part number, description and
 * canBeLunched values. The constructor then sets Version from the assembly version and calls
 * _CreateTree with the AppletInfo from the base class. The tree has one top Cellular node, which
 * holds a Common node, itself holding a Spectrum Monitor node, followed by ten nodes for
 * individual standards.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;

using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Manager
{
    [Export(typeof(AppletEntryPoint))]
    class TreeCreator : Rendalor.SELNOVAN.CombiView.Applet.AppletEntryPoint
    {
        static string name = "Cellular Applet";
        static Guid identity = Guid.Parse("A5F233E9-63C6-41BB-A18E-B4F8D708C07A");
        /// <summary>
        /// Each get builds a new read-only collection. It holds a single identity created from
        /// AppletConf.IdnString.
        /// </summary>
        public override ReadOnlyCollection<Rendalor.SELNOVAN.Instrument.Identity> SupportedInstruments
        {
            get
            {
                return new ReadOnlyCollection<Instrument.Identity>(new Collection<Instrument.Identity>()
                {
                    Rendalor.SELNOVAN.Instrument.Identity.Create(AppletConf.IdnString)
                });
            }
        }

        private static string description = "TX measurement for the Cellular application";
        private static string partNumber = "MX880051A";
        private static bool canBeLunched = false;
        public TreeCreator() : base(name, identity, partNumber, description, canBeLunched)
        {
            Version = Assembly.GetAssembly(GetType()).GetName().Version;
            this._CreateTree(this.AppletInfo);
        }

        /// <summary>
        /// Does no work and always reports success. All the setup happens in the constructor.
        /// </summary>
        public override bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Each node is given a display name, an identity string, the same description text, the
        /// parent applet information and a flag. The flag is false for the Common and Cellular
        /// nodes and true for every other node. Only the top node is passed to AddAppletPart. Every
        /// other node reaches the applet as a descendant of it.
        /// </summary>
        private void _CreateTree(AppletInformation parentAppletInfo)
        {
            // initializing
            CommonNode commNode = new CommonNode(
                "Common",
                "9D1BBBD4-FAC3-4545-B35C-2703F5BCD187",
                "TX measurement for the Cellular application",
                parentAppletInfo,
                false
            );
            // Spectrum Monitor is a child of the Common node, not of the top node.
            commNode.Add(
            new SpectrumMonitorNode(
            "Spectrum Monitor",
            "6E6AF71D-F4F6-406C-8818-9C1294942B21",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            )
            );
            // The top node's label is "Cellular (" followed by "Ver:", the file's product version
            // and ")". This version is read from file version information, while the Version
            // property set in the constructor uses the assembly version.
            string dispStr = string.Format("{0} ({1})", "Cellular", GetDllVersion());
            CellularNode cellularNode = new CellularNode(        // top node
            dispStr,
            "EB98EBE5-87D8-442E-B2A8-7AD263D63EA9",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            false
            );
            AddAppletPart(cellularNode);
            // The child nodes are added in the order they appear: Common, WCDMA, CDMA2000, EV-DO,
            // GSM, LTE, TD-SCDMA, NR, NB-IoT, Category M and LTEV2X.
            cellularNode.Add(commNode);
            cellularNode.Add(new WcdmaNode(        // WCDMA
            "WCDMA",
            "BEE8DB21-DEC5-49F3-8713-EE76D89588DA",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new CDMA2000Node(
            "CDMA2000",
            "3FAE6D38-5796-4741-ABD2-F8801D49DFBE",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new EvdoNode(        // EV-DO
            "EV-DO",
            "862ADDA7-18D7-4409-A606-1832438D8FCC",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new GsmNode(        // GSM
            "GSM",
            "579191C8-F3A5-4378-B934-79E21577A867",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new LteFddNode(        // LTE FDD
            "LTE",
            "F9C7DAF7-C977-438E-BD3A-8FF87F3F748C",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new TdScdmaNode(        // TD-SCDMA
            "TD-SCDMA",
            "1C456203-09F6-4C7E-9E21-7051935B6E02",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new NRNode(        // NR
            "NR",
            "213DCBD4-8F3D-45AE-A290-5047BA9EE2F3",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new NBiotNode(        // NB-IoT
            "NB-IoT",
            "F9C7DAF7-C977-438E-BD3A-8FF87F3F748D",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new CatM1Node(        // Cat M
            "Category M",
            "06110FBF-3707-46D4-8B76-69E95A02AA6C",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
            cellularNode.Add(new Ltev2xNode(        // LTE-V2X
            "LTEV2X",
            "7DFF3ABE-9ACA-49D4-A748-2FEE23F03827",
            "TX measurement for the Cellular application",
            parentAppletInfo,
            true
            ));
        }

        /// <summary>
        /// Reads the product version from the file version information of the executing assembly's
        /// file, and adds the prefix "Ver:".
        /// </summary>
        private string GetDllVersion()
        {
            string ExecutingLocalthPath = Assembly.GetExecutingAssembly().Location;
            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return "Ver:" + ver.ProductVersion;
        }
    }

}
