using System;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    /// <summary>
    /// The about dialog's entry for an applet.
    /// </summary>
    public class AppletInfo : AboutInfo
    {
        public AppletInfo(string name, string partNumber, Version version, string description)
            : base(name, partNumber, version, description)
        { }
    }
}
