/*
 * Registers the VSG applet with the host through a MEF export as an AppletEntryPoint. The
 * constructor passes the applet's name, identifier, product code and description to the base,
 * records the assembly version and adds a single VsgNode as the applet's tree part.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Diagnostics;
using System.IO;

using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Manager
{
    [Export(typeof(AppletEntryPoint))]
    class TreeCreator : AppletEntryPoint
    {
        public TreeCreator()
            : base
                    (
                     "VectorSignalGenerator Applet",
                     Guid.Parse("74EEFADC-9CE4-4926-8FFB-47364F52A515"),
                     "MX880054A",
                     "Signal Generator Application Applet",
                     false
                    )
        {
            Version = Assembly.GetAssembly(GetType()).GetName().Version;

            _CreateTree(AppletInfo);
        }

        public override ReadOnlyCollection<Identity> SupportedInstruments
        {
            get
            {
                // Builds a new one-item collection on each read, taking the supported instrument's
                // identity from AppletConf.IdnString.
                return new ReadOnlyCollection<Identity>(new Collection<Identity>() { Rendalor.SELNOVAN.Instrument.Identity.Create(AppletConf.IdnString) });
            }
        }

        public override bool Initialize()
        {
            return true;
        }

        void _CreateTree(AppletInformation parentAppletInfo)
        {
            // The caption is "Vector Signal Generator (" followed by the text from GetDllVersion
            // and ")".
            string caption = string.Format("{0} ({1})", "Vector Signal Generator", GetDllVersion());
            VsgNode node = new VsgNode(caption, "326A3249-C6F1-481E-BE62-8736874EE275", "Vector Signal Generator for the VSG application", parentAppletInfo, true);
            AddAppletPart(node);
        }
        string GetDllVersion()
        {
            string file = Assembly.GetExecutingAssembly().Location;
            // Returns "Ver:" followed by the product version stored in the executing assembly's
            // file.
            return "Ver:" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
        }

      
    }
}
