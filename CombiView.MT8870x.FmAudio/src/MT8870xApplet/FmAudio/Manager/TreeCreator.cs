/*
 * Entry point exported for discovery through the Managed Extensibility Framework (MEF) as an
 * AppletEntryPoint. Its constructor passes the static identity fields to the base, sets Version
 * from the assembly version, and adds one FmAudioNode beneath the entry. The node's name carries
 * the product version read from the file. Supported instruments are limited to the one identity
 * built from AppletConf.IdnString. Initialize always reports success.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Manager
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    using Rendalor.SELNOVAN.CombiView.Applet;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
    using Rendalor.SELNOVAN.Instrument;

    [Export(typeof(AppletEntryPoint))]
    internal class TreeCreator : AppletEntryPoint
    {
        /// <summary>
        /// The static readonly fields are initialized before this constructor runs, so the base
        /// receives their values.
        /// </summary>
        public TreeCreator() : base(name, identity, partNumber, description, canBeLunched)
        {
            this.Version = Assembly.GetAssembly(this.GetType()).GetName().Version;

            this._CreateTree(this.AppletInfo);
        }

        public override ReadOnlyCollection<Identity> SupportedInstruments
        {
            get
            {
                //型名
                return
                    new ReadOnlyCollection<Identity>(new Collection<Identity>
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
            // Produces a name in the form "FM Audio (Ver:x)", where x is the file's product
            // version, which can differ from the assembly Version set above.
            string sAppName = String.Format("{0} ({1})", "FM Audio", GetDllVersion());
            FmAudioNode fmAudio = new FmAudioNode(sAppName, "254F9010-E980-4F4F-878C-174FE5EEC12E",
                                                  "TRX measurement for the FM/Audio application",
                                                  parentAppletInfo);
            this.AddAppletPart(fmAudio);
        }

        private string GetDllVersion()
        {
            return "Ver:" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
        }
        #endregion

        #region constant
        private static readonly string name = "FM Audio Applet";
        private static readonly Guid identity = Guid.Parse("CF5BE249-87AA-425C-BA3A-8DFB63F1D3C8");
        private static readonly string description = "TRX measurement for the FM/Audio application";
        private static readonly string partNumber = "MX880053A";
        /// <summary>
        /// The entry itself cannot be launched; its child node uses the default, which is
        /// launchable.
        /// </summary>
        private static readonly bool canBeLunched = false;
        #endregion
    }
}
