/*
 * Registers the short range wireless applet with the host through a MEF export of
 * AppletEntryPoint. The constructor passes the static name, identity, empty part number and
 * description to the base class, records the assembly version, then adds a single
 * ShortRangeWirelessAppletNode built from the base's AppletInfo. SupportedInstruments builds a new
 * one-item collection from the identity pattern on each read, and Initialize always returns true.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Reflection;
    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.Instrument;

    /// <summary>
    /// Entry point of the SRW applet: MEF discovers it through the export, and the Manager shows
    /// its tree (Short Range Wireless, with Bluetooth/WLAN under it) below the MT8870A.
    /// </summary>
    [Export(typeof(AppletEntryPoint))]
    internal class TreeCreator : AppletEntryPoint
    {
        private static readonly string name = "Short Range Wireless Applet";
        private static readonly Guid identity = Guid.Parse("6B0F3C52-8D1E-4A7B-9C25-3E4F1A7D2B90");
        private static readonly string description = "TX measurement for the short range wireless application";
        private static readonly string partNumber = string.Empty;
        private static readonly string idnString = "(\\bRendalor\\b)|(\\bRENDALOR\\b), MT8870A, ^\\d+$, [0-9]+\\.[0-9]+";

        public TreeCreator()
            : base(name, identity, partNumber, description, false)
        {
            // The version is read from the assembly declaring the runtime type, so it follows the
            // built assembly rather than a fixed constant.
            this.Version = Assembly.GetAssembly(GetType()).GetName().Version;
            AddAppletPart(new ShortRangeWirelessAppletNode(this.AppletInfo));
        }

        public override ReadOnlyCollection<Identity> SupportedInstruments
        {
            get
            {
                return new ReadOnlyCollection<Identity>(new Collection<Identity> { Rendalor.SELNOVAN.Instrument.Identity.Create(idnString) });
            }
        }

        public override bool Initialize()
        {
            return true;
        }
    }
}
