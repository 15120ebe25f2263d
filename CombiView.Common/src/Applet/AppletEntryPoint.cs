using System;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// The root node of an applet, exported through MEF; the Manager initializes it and shows its
    /// nodes below the instruments it supports.
    /// </summary>
    public abstract class AppletEntryPoint : AppletNode
    {
        private readonly AppletInformation appletInfo;

        protected AppletEntryPoint(string name, Guid identity, string partNumber, string description, bool canBeLaunched)
            : base(name, identity, description, null, canBeLaunched)
        {
            appletInfo = new AppletInformation(name, partNumber, description);
            AppletNodeBaseInfo = appletInfo;
        }

        /// <summary>
        /// Gets the information about the applet, which its nodes take as their parent.
        /// </summary>
        public AppletInformation AppletInfo
        {
            get { return appletInfo; }
        }

        public Version Version
        {
            get { return appletInfo.Version; }
            protected set { appletInfo.Version = value; }
        }

        /// <summary>
        /// Gets the instruments the applet runs on, matched as regular expressions of their identities.
        /// </summary>
        public abstract ReadOnlyCollection<Identity> SupportedInstruments { get; }

        public abstract bool Initialize();
    }
}
