using System;

namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// The information about an applet as a whole: its part number and version.
    /// </summary>
    public class AppletInformation : BaseAppletNodeInformation
    {
        public AppletInformation(string name, string partNumber, string description)
            : base(name, description)
        {
            PartNumber = partNumber;
        }

        public string PartNumber { get; private set; }

        /// <summary>
        /// Gets the version; the entry point sets it once it knows its assembly.
        /// </summary>
        public Version Version { get; internal set; }
    }
}
